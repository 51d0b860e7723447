// Stand-in's list of a find results panel (WPF): the roots of the descriptor's tree, each by its presentation text; a change of the
// selection is told to the panel, Enter or a double click navigates to the node selected through the descriptor.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.IDE.TreeBrowser;
using JetBrains.TreeModels;
using JetBrains.UI.CrossFramework;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  internal static class FindResultsList
  {
    [NotNull]
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static EitherControl Create([NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] Action focusedNodeChanged)
    {
      var list = new ListBox();
      foreach (var node in descriptor.Model.Roots)
      {
        var item = new PresentableItem();
        descriptor.Presenter.UpdateItem(node, item, null);
        list.Items.Add(new ListBoxItem { Content = item.RichText?.Text ?? node.DataValue?.ToString(), Tag = node });
      }
      Action navigate = () => descriptor.Navigate((list.SelectedItem as ListBoxItem)?.Tag as TreeModelNode,
        ReSharper.Resources.Shell.Shell.Instance.GetComponent<IMainWindowPopupWindowContext>().Source, true);
      list.SelectionChanged += (sender, args) => focusedNodeChanged();
      list.MouseDoubleClick += (sender, args) => navigate();
      list.KeyDown += (sender, args) =>
      {
        if (args.Key != Key.Enter) return;
        navigate();
        args.Handled = true;
      };
      return list;
    }
  }
}
