/*
 * Supplies the assembly explorer's tree model, presenter, menu and action bar IDs, drag-and-drop
 * rules and navigation, and keeps the tree in step with module changes. It registers itself as a
 * change provider that depends on the PSI module manager, so module changes reach Execute.
 * Execute, like RequestFullUpdate, fires a grouping event whose DoRefresh runs pending load
 * actions and then redraws the tree, retrying while caches are busy. Small batches of load actions
 * run inline and larger ones run as a cancelable task, with everything unloaded if that task is
 * cancelled. Navigate tries assembly references, assembly files, declared elements and resources
 * in turn before falling back to the base behavior.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Application;
using JetBrains.Application.Progress;
using JetBrains.CommonControls;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Features.Common.TreePsiBrowser;
using JetBrains.ReSharper.Features.Shared.TreePsiBrowser;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Threading;
using JetBrains.Application.changes;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.UI.TreeView;
using JetBrains.Util;
using JetBrains.TreeModels;
using JetBrains.UI.Utils;
using JetBrains.ReSharper.Psi.Tree;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  public class AssemblyExplorerDescriptor : TreeModelBrowserDescriptorPsi, IChangeProvider
  {
    private readonly PsiModuleManager myPsiModuleManager;
    private readonly TreeModelBrowserPresenter myPresenter;
    private readonly AssemblyExplorerTreeModel myTreeModel;
    private readonly GroupingEvent myRefreshEvent;
    private readonly CacheManager myCacheManager;
    private readonly PersistentModelManager myPersistentModelManager;
    /// <summary>
    /// Node model shared with myTreeModel; load actions are collected from it, and UnloadAll walks
    /// from its root.
    /// </summary>
    private readonly AssemblyExplorerModel myModel;

    public AssemblyExplorerDescriptor(Lifetime lifetime, ISolution solution)
      : base(solution)
    {
      myPsiModuleManager = solution.GetComponent<PsiModuleManager>();
      myCacheManager = solution.GetComponent<CacheManager>();
      myPersistentModelManager = solution.GetComponent<PersistentModelManager>();
      myModel = new AssemblyExplorerModel(lifetime, solution);
      myTreeModel = new AssemblyExplorerTreeModel(solution, myModel);
      myPresenter = new AssemblyExplorerPresenter();
      // Refreshes asked for in a burst are done once, half a second after the last.
      myRefreshEvent = new GroupingEvent(lifetime, "AssemblyExplorerDescriptor.Refresh", solution.GetComponent<IShellLocks>(), TimeSpan.FromMilliseconds(500), DoRefresh);

      var changeManager = Shell.Instance.GetComponent<ChangeManager>();
      changeManager.RegisterChangeProvider(lifetime, this);
      changeManager.AddDependency(lifetime, this, myPsiModuleManager);
    }

    private void OnPhysicalPsiChanged(ITreeNode arg1, PsiChangedElementType arg2)
    {
      myRefreshEvent.FireIncoming();
    }

    public override string ActionBarID
    {
      get { return "AssemblyExplorerActionBar"; }
    }

    public override string ContextMenuID
    {
      get { return "AssemblyExplorerContextMenu"; }
    }

    public override TreeModel Model
    {
      get { return myTreeModel; }
    }

    public IAssemblyExplorerModel AssemblyExplorerModel
    {
      get { return myModel; }
    }

    public AssemblyExplorerTreeModel AssemblyExplorerTreeModel
    {
      get { return myTreeModel; }
    }

    public override StructuredPresenter<TreeModelNode, IPresentableItem> Presenter
    {
      get { return myPresenter; }
    }

    /// <summary>
    /// Every drag over any node reports Copy both before and after, whatever the node or the data.
    /// </summary>
    public override DragResponse Dragging(TreeModelViewNode viewNode, DragEventArgs data)
    {
      return new DragResponse
             {
               BeforeEffects = DragDropEffects.Copy,
               AfterEffects = DragDropEffects.Copy
             };
    }

    /// <summary>
    /// Only file drops are accepted, and they are accepted as links; any other data refuses the
    /// drag.
    /// </summary>
    public override DragDropEffects DragStarting(IList<TreeModelViewNode> selectedNodes, IDataObject dataObject)
    {
      if (!dataObject.GetDataPresent(DataFormats.FileDrop))
        return DragDropEffects.None;
      return DragDropEffects.Link;
    }

    public override bool DragDropSupported
    {
      get { return true; }
    }

    /// <summary>
    /// Loads first. If the caches are still busy, it fires the grouping event again, so the redraw
    /// is retried half a second later and each retry reloads first. Once the caches are idle, the
    /// tree is updated synchronously.
    /// </summary>
    private void DoRefresh()
    {
      ImmediateLoad();
      if (!myCacheManager.IsIdle)
      {
        myRefreshEvent.FireIncoming();
      }
      else
      {
        RequestUpdate(UpdateKind.Synchronous, true);
      }
    }

    /// <summary>
    /// Runs the load actions the model manager collects for myModel. For example, 2 actions run
    /// inline with no progress shown. With 5 actions, they run on the single-threaded UI task
    /// executor under a wait cursor, and each gets one unit of a 5-unit progress.
    /// </summary>
    public void ImmediateLoad()
    {
      var actions = mySolution.GetComponent<ExplorerModelManager>().CollectLoadActions(myModel);

      // if there's not a lot of stuff, we can just do it synchronously
      if (actions.Count < 3)
      {
        foreach (var action in actions)
          action(NullProgressIndicator.Instance);
      }
      else if (actions.Count > 0)
      {
        var executor = mySolution.GetComponent<UITaskExecutor>().SingleThreaded;
        using (new WaitCursorCookie())
        {
          if (!executor.ExecuteTask("Loading items", TaskCancelable.Yes,
            progress =>
            {
              using (progress.Total("Loading items", actions.Count))
              {
                foreach (var action in actions)
                {
                  // Cancellation is checked before each action, so a cancel stops the loop before
                  // the next action starts.
                  progress.CheckForInterrupt();
                  action(progress.CreateSubProgress(1));
                }
              }
            }))
          {
            // we got cancelled, let's delete everything we loaded just to have a consistent state
            UnloadAll();
          }
        }
      }

      // some of the loaders could have pended a psi task, which might be needed right away
      if (actions.Count > 0)
      {
        // The caches are waited on under the shell read lock. With zero actions nothing was
        // loaded, so the wait is skipped.
        using (Solution.GetComponent<IShellLocks>().UsingReadLock())
        {
          Solution.GetComponent<CacheManager>().WaitForCaches("Assembly Explorer", null);
        }
      }
    }

    private void UnloadAll()
    {
      UnloadAll(myModel.Root);
    }

    /// <summary>
    /// Recursively clears Loaded on every unloadable node in the persistent subtree. Nodes that are
    /// not unloadable keep their state, but their children are still visited.
    /// </summary>
    private void UnloadAll(IPersistentNode node)
    {
      var unloadable = node as IUnloadablePersistentNode;
      if (unloadable != null)
        unloadable.Loaded = false;

      foreach (var child in node.PersistentChildren)
      {
        UnloadAll(child);
      }
    }

    /// <summary>
    /// Called by the change manager. It reacts only when the change map holds a PsiModuleChange
    /// from the PSI module manager, and then fires the grouped refresh; it returns null either way.
    /// </summary>
    public object Execute(IChangeMap changeMap)
    {
      var change = changeMap.GetChange<PsiModuleChange>(myPsiModuleManager);
      if (change == null)
        return null;

      myRefreshEvent.FireIncoming();

      return null;
    }

    /// <summary>
    /// Tries node kinds in order and returns on the first match that has a target. An assembly
    /// reference whose target does not resolve returns false at once, without trying later kinds;
    /// any other miss falls through to the next check.
    /// </summary>
    public override bool Navigate(TreeModelNode node, PopupWindowContextSource windowContext, bool transferFocus)
    {
      var nodeObj = node.DataValue as AssemblyReferenceNode;
      if (nodeObj != null)
      {
        var assemblyRef = nodeObj.Reference;
        if (assemblyRef != null)
        {
          var assemblyTarget = assemblyRef.ResolveResult();
          if (assemblyTarget == null)
          {
            return false;
          }

          return NavigationUtil.LocateAndNavigateToNode(assemblyTarget, mySolution);
        }
      }

      var file = node.DataValue as IAssemblyFileNode;
      if (file != null)
      {
        var manager = mySolution.GetComponent<AssemblyCollection>();
        // The file is looked up in the solution's assembly collection by its path; if it is not
        // found there, the node falls through to the later checks.
        var assemblyFile = manager.GetFileByLocation(file.Path);
        if (assemblyFile != null)
        {
          var assembly = assemblyFile.Assembly;
          if (assembly != null)
          {
            var occurrence = new AssemblyInfoOccurrence(assembly, null, -1);
            return occurrence.Navigate(assemblyFile.GetSolution(), windowContext, transferFocus);
          }
        }
      }

      var declared = node.DataValue as DeclaredElementNode;
      if (declared != null)
      {
        var element = declared.Envoy.GetValidDeclaredElement();
        if (element != null)
        {
          var options = NavigationOptions.FromWindowContext(windowContext, "DeclaredElementNavigation", transferFocus);
          return mySolution.GetComponent<NavigationManager>().Navigate(element, options);
        }
      }

      var navTarget = ResourceNavigationUtil.ConvertNodeToNavigationTarget(node);
      if (navTarget != null)
      {
        var options = NavigationOptions.FromWindowContext(windowContext, "ResourceNavigation", transferFocus);
        return mySolution.GetComponent<NavigationManager>().Navigate(navTarget, options);
      }

      return base.Navigate(node, windowContext, transferFocus);
    }

    /// <summary>
    /// Goes through the grouping event, so it also loads and waits for idle caches.
    /// ImmediateTreeUpdate, by contrast, redraws at once without loading.
    /// </summary>
    public void RequestFullUpdate()
    {
      myRefreshEvent.FireIncoming();
    }

    public void ImmediateTreeUpdate()
    {
      RequestUpdate(UpdateKind.Synchronous, true);
    }
  }
}
