// Stand-in for the platform's WPF view of a tree model: the nodes shown through a presenter, their focus, selection and activation,
// and the data of the selection for actions.
using System;
using System.Collections.Generic;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.TreeModels;
using JetBrains.UI.Avalon.TreeListView;
using JetBrains.UI.TreeView;

namespace JetBrains.IDE.TreeBrowser.WPF
{
  public class TreeModelPresentableViewWPF : UIElement
  {
    public TreeModelPresentableViewWPF([NotNull] TreeModel model, [NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] IShellLocks locks)
    {
      Model = model;
      myDescriptor = descriptor;
    }

    private readonly TreeModelBrowserDescriptorBase myDescriptor;

    public TreeModel Model { get; set; }

    public StructuredPresenter<TreeModelNode, IPresentableItem> Presenter { get; set; }

    [NotNull] public IDictionary<Type, object> CustomPresenters { get; } = new Dictionary<Type, object>();

    [NotNull] public PopupWindowContextSource WindowContextSource { get; } = new PopupWindowContextSource();

    [CanBeNull] public TreeModelNode SelectedModel { get; private set; }

    public bool IsDisposed { get; private set; }

    public event EventHandler FocusedNodeChanged;

    public event EventHandler<ItemActivatedArgs> Navigate;

    public event EventHandler ContextMenuRequested;

    public void FocusOn([CanBeNull] TreeModelNode node)
    {
      SelectedModel = node;
      FocusedNodeChanged?.Invoke(this, EventArgs.Empty);
    }

    public void ExpandAll() { }

    public void CollapseAll() { }

    public void UpdateAllNodesPresentation() { }

    /// <summary>The presentation state of each node shown.</summary>
    [NotNull]
    public Dictionary<TreeModelNode, PresentationState> CreatePresentationSnapshot() => new Dictionary<TreeModelNode, PresentationState>();

    /// <summary>The view gives its descriptor and the node selected, then the rules it is handed.</summary>
    [NotNull]
    public DataRuleList AddDataRules([NotNull] IList<IDataRule> rules)
    {
      var result = new DataRuleList()
        .AddRule("TreeModelPresentableViewWPF", TreeModelBrowser.TREE_MODEL_DESCRIPTOR, myDescriptor)
        .AddRule("TreeModelPresentableViewWPF", TreeModelBrowser.TREE_MODEL_NODES, context => SelectedModel == null ? null : new List<TreeModelNode> { SelectedModel });
      result.AddRange(rules);
      return result;
    }
  }
}
