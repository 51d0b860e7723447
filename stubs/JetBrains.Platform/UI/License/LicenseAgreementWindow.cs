// Stand-in for the platform's licence agreement window: the agreement text, Accept and Decline; true when accepted.
using System.Windows;
using System.Windows.Controls;
using JetBrains.Application.UI.Components;

namespace JetBrains.UI.License
{
  public static class LicenseAgreementWindow
  {
    public static bool ShowModal(IUIApplication application, string header, string text)
    {
      var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
      var window = new Window { Title = header, Width = 640, Height = 480 };
      var accept = new Button { Content = "Accept", IsDefault = true };
      accept.Click += (sender, args) => window.DialogResult = true;
      buttons.Children.Add(accept);
      buttons.Children.Add(new Button { Content = "Decline", IsCancel = true });
      var panel = new DockPanel();
      DockPanel.SetDock(buttons, Dock.Bottom);
      panel.Children.Add(buttons);
      panel.Children.Add(new TextBox { Text = text, IsReadOnly = true, TextWrapping = TextWrapping.Wrap });
      window.Content = panel;
      return window.ShowDialog() == true;
    }
  }
}
