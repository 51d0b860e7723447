// Stand-in's tree of a find results panel or of the hierarchy browser (WPF): the roots of the descriptor's tree, each by its presentation
// text, a node's children read when it is first expanded; a change of the selection is told to the panel, Enter or a double click
// navigates to the node selected through the descriptor.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.IDE.TreeBrowser;
using JetBrains.TreeModels;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.TreeView;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  internal static class FindResultsList
  {
    /// <summary>The child of a node whose children are not read yet.</summary>
    private static readonly object ourUnread = new object();

    [NotNull]
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static EitherControl Create([NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] Action focusedNodeChanged)
    {
      var list = new TreeView();
      Add(list.Items, descriptor.Model.Roots, descriptor.Presenter);
      ReadChildrenWhenExpanded(list, () => descriptor.Presenter);
      Action navigate = () => descriptor.Navigate((list.SelectedItem as TreeViewItem)?.Tag as TreeModelNode,
        ReSharper.Resources.Shell.Shell.Instance.GetComponent<IMainWindowPopupWindowContext>().Source, true);
      list.SelectedItemChanged += (sender, args) => focusedNodeChanged();
      list.MouseDoubleClick += (sender, args) => navigate();
      list.KeyDown += (sender, args) =>
      {
        if (args.Key != Key.Enter) return;
        navigate();
        args.Handled = true;
      };
      return list;
    }

    /// <summary>An item's children are read from its node when it is first expanded, captioned by the presenter of the time.</summary>
    internal static void ReadChildrenWhenExpanded([NotNull] TreeView list, [NotNull] Func<StructuredPresenter<TreeModelNode, IPresentableItem>> presenter)
      => list.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler((sender, args) =>
      {
        var item = (TreeViewItem) args.OriginalSource;
        if (item.Items.Count != 1 || item.Items[0] != ourUnread) return;
        item.Items.Clear();
        Add(item.Items, ((TreeModelNode) item.Tag).Children, presenter());
      }));

    internal static void Add(ItemCollection items, IEnumerable<TreeModelNode> nodes, StructuredPresenter<TreeModelNode, IPresentableItem> presenter)
    {
      foreach (var node in nodes)
      {
        var presentable = new PresentableItem();
        presenter.UpdateItem(node, presentable, null);
        var item = new TreeViewItem { Header = presentable.RichText?.Text ?? node.DataValue?.ToString(), Tag = node };
        if ((node as TreeDemandNode)?.HasChildren != false) item.Items.Add(ourUnread);
        items.Add(item);
      }
    }
  }
}
