// Stand-in for the platform's go-to-by-name popup (WPF): a caption, a text box and the list of the items its text matches; Enter or a
// double click goes to the item selected, Escape closes it. The lifetime ends when it closes.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.DataFlow;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  internal static class GotoByNamePopup
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Show([NotNull] LifetimeDefinition lifetime, [NotNull] string caption, [NotNull] Func<string, IList<MenuItemDescriptor>> find,
      [NotNull] Action<MenuItemDescriptor> choose)
    {
      var text = new TextBox();
      var list = new ListBox { Height = 300 };
      var window = new Window
      {
        Title = caption, Width = 600, SizeToContent = SizeToContent.Height, WindowStyle = WindowStyle.ToolWindow,
        Owner = System.Windows.Application.Current?.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner,
        Content = new StackPanel { Children = { new Label { Content = caption }, text, list } }
      };
      Action go = () =>
      {
        if (!(list.SelectedItem is MenuItemDescriptor item)) return;
        window.Close();
        choose(item);
      };
      text.TextChanged += (sender, args) =>
      {
        list.ItemsSource = find(text.Text);
        list.SelectedIndex = 0;
      };
      window.PreviewKeyDown += (sender, args) =>
      {
        if (args.Key == Key.Enter) go();
        else if (args.Key == Key.Escape) window.Close();
        else if (args.Key == Key.Down && list.SelectedIndex + 1 < list.Items.Count) list.SelectedIndex++;
        else if (args.Key == Key.Up && list.SelectedIndex > 0) list.SelectedIndex--;
        else return;
        args.Handled = true;
      };
      list.MouseDoubleClick += (sender, args) => go();
      window.Closed += (sender, args) => lifetime.Terminate();
      window.Show();
      text.Focus();
    }
  }
}
