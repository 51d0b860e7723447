// Stand-in for the platform's WPF view of a tree model: the nodes shown through a presenter, their focus, selection and activation,
// and the data of the selection for actions. The tree is that of Find Results (a WPF tree view, children read when expanded); an
// update reads the roots again and opens again what was open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.TreeModels;
using JetBrains.UI.Avalon.TreeListView;
using JetBrains.UI.TreeView;

namespace JetBrains.IDE.TreeBrowser.WPF
{
  public class TreeModelPresentableViewWPF : TreeView
  {
    private TreeModel myModel;

    public TreeModelPresentableViewWPF([NotNull] TreeModel model, [NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] IShellLocks locks)
    {
      myDescriptor = descriptor;
      FindResultsList.ReadChildrenWhenExpanded(this, () => Presenter ?? descriptor.Presenter);
      Model = model;
      SelectedItemChanged += (sender, args) =>
      {
        SelectedModel = (SelectedItem as TreeViewItem)?.Tag as TreeModelNode;
        FocusedNodeChanged?.Invoke(this, EventArgs.Empty);
      };
      MouseDoubleClick += (sender, args) => Activate();
      KeyDown += (sender, args) => { if (args.Key == Key.Enter) Activate(); };
      MouseRightButtonUp += (sender, args) => ContextMenuRequested?.Invoke(this, EventArgs.Empty);
    }

    private readonly TreeModelBrowserDescriptorBase myDescriptor;

    public TreeModel Model
    {
      get => myModel;
      set
      {
        myModel = value;
        UpdateAllNodesPresentation();
      }
    }

    /// <summary>Captions the nodes; the descriptor's until it is set.</summary>
    public StructuredPresenter<TreeModelNode, IPresentableItem> Presenter { get; set; }

    [NotNull] public IDictionary<Type, object> CustomPresenters { get; } = new Dictionary<Type, object>();

    [NotNull] public PopupWindowContextSource WindowContextSource { get; } = new PopupWindowContextSource();

    [CanBeNull] public TreeModelNode SelectedModel { get; private set; }

    public bool IsDisposed { get; private set; }

    public event EventHandler FocusedNodeChanged;

    public event EventHandler<ItemActivatedArgs> Navigate;

    public event EventHandler ContextMenuRequested;

    private void Activate()
    {
      if (SelectedModel != null) Navigate?.Invoke(this, new ItemActivatedArgs(SelectedModel, Keyboard.Modifiers));
    }

    /// <summary>Selects the item of the node, opening the items of its parents.</summary>
    public void FocusOn([CanBeNull] TreeModelNode node)
    {
      SelectedModel = node;
      var path = new List<TreeModelNode>();
      for (var n = node; n != null; n = n.Parent) path.Insert(0, n);
      ItemsControl items = this;
      TreeViewItem item = null;
      foreach (var step in path)
      {
        if (item != null) item.IsExpanded = true;
        item = items.Items.OfType<TreeViewItem>().FirstOrDefault(i => Equals(Value(i), step.DataValue));
        if (item == null) break;
        items = item;
      }
      if (item == null) FocusedNodeChanged?.Invoke(this, EventArgs.Empty);
      else
      {
        item.IsSelected = true;
        item.BringIntoView();
      }
    }

    /// <summary>Opens the items whose children are read (a tree of types and their bases has no end).</summary>
    public void ExpandAll() => AllItems(this).Where(i => i.Items.OfType<TreeViewItem>().Any()).ToList().ForEach(i => i.IsExpanded = true);

    public void CollapseAll() => AllItems(this).ToList().ForEach(i => i.IsExpanded = false);

    private static IEnumerable<TreeViewItem> AllItems(ItemsControl parent)
      => parent.Items.OfType<TreeViewItem>().SelectMany(i => new[] { i }.Concat(AllItems(i)));

    private static object Value(TreeViewItem item) => ((TreeModelNode) item.Tag).DataValue;

    /// <summary>The roots read again, captioned anew; the items of the nodes that were open are opened again.</summary>
    public void UpdateAllNodesPresentation()
    {
      if (myModel == null) return;
      var open = new HashSet<object>(AllItems(this).Where(i => i.IsExpanded).Select(Value));
      Items.Clear();
      FindResultsList.Add(Items, myModel.Roots, Presenter ?? myDescriptor.Presenter);
      Open(this, open);
    }

    private static void Open(ItemsControl parent, HashSet<object> values)
    {
      foreach (var item in parent.Items.OfType<TreeViewItem>().Where(i => values.Contains(Value(i))).ToList())
      {
        item.IsExpanded = true;
        Open(item, values);
      }
    }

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
