/*
 * WPF implementation of the tree-browser panel. CreateTree builds a TreeModelPresentableViewWPF
 * and wires its focus, navigation and context-menu events. The base class's presentation and model
 * updates are passed straight to that view. The panel also serves as the tree actions and the
 * navigate-occurrence provider, publishing itself through data rules. It routes node activation to
 * the descriptor's Navigate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.TreeModels;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.TreeListView;
using JetBrains.ActionManagement;
using JetBrains.UI.TreeView;
using JetBrains.DotPeek.AssemblyExplorer;

namespace JetBrains.IDE.TreeBrowser.WPF
{
  public partial class MyTreeModelBrowserPanelWPF : MyTreeModelBrowserPanelImpl, INavigateOccurenceProvider, ITreePanelActions, IDataRuleProvider
  {
    private readonly IActionBarManager myActionBarManager;
    private readonly IShellLocks myShellLocks;
    private TreeModelPresentableViewWPF myTreeView;

    /// <summary>
    /// myTreeView stays null until the base class calls CreateTree while building its control.
    /// </summary>
    public MyTreeModelBrowserPanelWPF(Lifetime lifetime, TreeModelBrowserDescriptorBase descriptor, IActionBarManager actionBarManager,
                                      IShellLocks shellLocks)
      : base(lifetime, descriptor)
    {
      myActionBarManager = actionBarManager;
      myShellLocks = shellLocks;
    }

    public TreeModelPresentableViewWPF TreeModelView
    {
      get { return myTreeView; }
    }

    protected sealed override void UpdateAllNodesPresentation()
    {
      myTreeView.UpdateAllNodesPresentation();
    }

    protected sealed override void ReplaceModel(TreeModel treeModel)
    {
      myTreeView.Model = treeModel;
    }

    protected override UIElement CreateTree()
    {
      myTreeView = CreateView();
      myTreeView.Presenter = GetPresenter();
      // Section and separator nodes get their own presenters; all other nodes use the descriptor's
      // presenter.
      myTreeView.CustomPresenters.Add(typeof (TreeSection), new LargeSectionNodePresenter());
      myTreeView.CustomPresenters.Add(typeof (TreeSeparator), new SeparatorNodePresenter());
      myTreeView.FocusedNodeChanged += (o, args) => OnFocusedNodeChanged(args);
      myTreeView.Navigate += NavigateNode;
      myTreeView.ContextMenuRequested += OnContextMenuRequested;

      // Subclasses adjust the fully wired view here, before it is handed back to be hosted.
      CustomizeTreeView(myTreeView);
      return myTreeView;
    }

    [NotNull]
    public IEnumerable<IDataRule> GetDataRules()
    {
      return AddRules(new List<IDataRule>());
    }

    private IEnumerable<IDataRule> AddRules([NotNull] IList<IDataRule> rules)
    {
      // The view's own rules come first. This panel is then registered under both the tree actions
      // key and the navigate-occurrence provider key.
      return myTreeView.AddDataRules(rules)
        .AddRule("TreeModelBrowserPanelWPF", TreeModelBrowser.TREE_ACTIONS,           this)
        .AddRule("TreeModelBrowserPanelWPF", TreeModelBrowser.NAVIGATE_OCCURENCE_PROVIDER, this);
    }

    protected virtual void CustomizeTreeView(TreeModelPresentableViewWPF treeModelView)
    {}

    [NotNull]
    protected virtual TreeModelPresentableViewWPF CreateView()
    {
      return new TreeModelPresentableViewWPF(Descriptor.Model, Descriptor, myShellLocks);
    }

    public void ExpandAll()
    {
      TreeModelView.ExpandAll();
    }

    public void CollapseAll()
    {
      TreeModelView.CollapseAll();
    }

    public void FocusOn(TreeModelNode node)
    {
      TreeModelView.FocusOn(node);
    }

    private void NavigateNode(object sender, ItemActivatedArgs args)
    {
      // The activated object may not be a tree node, in which case Navigate receives null. Holding
      // Control while activating asks navigation to move focus to the target. The event counts as
      // handled only when Navigate returns true.
      var activatedNode = args.SourceObject as TreeModelNode;
      if (Descriptor.GuardActions)
        myShellLocks.ReentrancyGuard.AssertGuarded();
      ((RoutedEventArgs)args).Handled = Navigate(activatedNode, args.ModifierKeys == ModifierKeys.Control);
    }

    protected virtual bool Navigate([CanBeNull] TreeModelNode node, bool transferFocus)
    {
      // The descriptor does the navigating, given the view's window context as the source.
      return Descriptor.Navigate(node, myTreeView.WindowContextSource, transferFocus);
    }

    public virtual void MoveToNextOccurence()
    {
      throw new NotImplementedException("MoveToNextOccurence");
    }

    public virtual void MoveToPreviousOccurence()
    {
      throw new NotImplementedException("MoveToPreviousOccurence");
    }

    public bool PreviousExists
    {
      get { return false; }
    }

    public bool NextExists
    {
      get { return false; }
    }

    protected override TreeModelNode SelectedModel()
    {
      // Supplies the view's current selection to the base class's preview synchronisation.
      return myTreeView.SelectedModel;
    }
  }
}
