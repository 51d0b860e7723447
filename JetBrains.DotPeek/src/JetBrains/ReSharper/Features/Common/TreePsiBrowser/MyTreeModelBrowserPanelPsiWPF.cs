/*
 * Extends a WPF tree browser panel with PSI awareness. Before navigating, previewing, moving
 * between occurrences or doing an immediate update, it commits all documents, mostly under a read
 * lock. Pending updates are queued through the solution's async commit service, with the panel as
 * the client. Before a commit, the panel hands back StartBackgroundUpdate, and an interrupted
 * commit is requested again. The presenter given to the base is wrapped in a caching presenter,
 * which PresentationSnapshotUpdate refills by presenting each node of a view snapshot afresh.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.changes;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.IDE.TreeBrowser.WPF;
using JetBrains.ReSharper.Psi;
using JetBrains.Threading;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.ReSharper.Features.Common.TreePsiBrowser
{
  public partial class MyTreeModelBrowserPanelPsiWPF : MyTreeModelBrowserPanelWPF, IAsyncCommitClient
  {
    private readonly AsyncCommitService myCommitService;
    private GroupingEvent myUpdateBarEvent;
    private MyCachingPresenter myCachingPresenter;
    private readonly ChangeManager myChangeManager;
    private readonly PsiManager myPsiManager;
    protected readonly IShellLocks myLocks;
    private readonly ISettingsStore mySettingsStore;

    static readonly TimeSpan ActionBarUpdateInterval = TimeSpan.FromMilliseconds(300);

    public MyTreeModelBrowserPanelPsiWPF(Lifetime lifetime,
      TreeModelBrowserDescriptor descriptor, IActionBarManager actionBar,
      IShellLocks locks)
      : base(lifetime, descriptor, actionBar, locks)
    {
      // Without a solution the constructor returns early, leaving the commit service, the managers
      // and myLocks null.
      if (Solution == null) return;

      myCommitService = AsyncCommitService.GetInstance(Solution);

      var shell = Shell.Instance;
      myChangeManager = shell.GetComponent<ChangeManager>();
      mySettingsStore = shell.GetComponent<SettingsStore>();

      myPsiManager = PsiManager.GetInstance(Solution);

      myLocks = locks;
    }

    protected override void OnLoading()
    {
      using (ReadLockCookie.Create())
      {
        base.OnLoading();
      }
    }

    protected override StructuredPresenter<TreeModelNode, IPresentableItem> GetPresenter()
    {
      StructuredPresenter<TreeModelNode, IPresentableItem> presenter = base.GetPresenter();
      // The wrapper is kept so that PresentationSnapshotUpdate can reach both the wrapped
      // presenter and the cache.
      myCachingPresenter = new MyCachingPresenter(presenter);
      return myCachingPresenter;
    }

    protected override void CustomizeTreeView(TreeModelPresentableViewWPF treeModelView)
    {
      base.CustomizeTreeView(treeModelView);
    }

    /// <summary>
    /// No action bar element is created for this panel.
    /// </summary>
    protected override UIElement CreateActionBar(IActionBarManager actionBarManager, string actionId)
    {
      return null;
    }

    protected override void RequestPendingUpdate()
    {
      // Defers the update: the commit service later calls back through the IAsyncCommitClient
      // methods below.
      myCommitService.RequestCommit(this);
    }

    protected override void RequestImmediateUpdate()
    {
      using (ReadLockCookie.Create())
      {
        // Commits first so that PerformUpdate sees PSI matching the current document text.
        myPsiManager.CommitAllDocuments();

        // force update here
        PerformUpdate();
      
        if (ActionBar != null && ActionBar.Visible)
          IActionBarManagerEx.Update(ActionBar);
      }
    }

    public override void MoveToNextOccurence()
    {
      myPsiManager.CommitAllDocuments();
      base.MoveToNextOccurence();
    }

    public override void MoveToPreviousOccurence()
    {
      myPsiManager.CommitAllDocuments();
      base.MoveToPreviousOccurence();
    }

    protected override bool Navigate(TreeModelNode node, bool transferFocus)
    {
      bool result;
      using (ReadLockCookie.Create())
      {
        // commit PSI for all running documents
        myPsiManager.CommitAllDocuments();
        result = base.Navigate(node, transferFocus);
      }
      return result;
    }

    public override void SynchronizePreview()
    {
      using (ReadLockCookie.Create())
      {
        // commit PSI for all running documents
        myPsiManager.CommitAllDocuments();
        base.SynchronizePreview();
      }
    }
    
    Action IAsyncCommitClient.BeforeCommit()
    {
      // Gives the commit service StartBackgroundUpdate as the action to run for this commit.
      return StartBackgroundUpdate;
    }

    /// <summary>
    /// When a commit is interrupted, a new one is requested so that the pending update still
    /// happens.
    /// </summary>
    void IAsyncCommitClient.OnInterrupt()
    {
      myCommitService.RequestCommit(this);
    }

    private void FullUpdate()
    {
      RequestUpdate(UpdateKind.KeepExpandedEditing, true);
    }

    private void SyncUpdate()
    {
      RequestUpdate(UpdateKind.KeepExpandedEditing, false);
    }

    private bool IsDisposed()
    {
      return TreeModelView.IsDisposed;
    }

    private void RequestCommit()
    {
      if (TreeModelView.IsDisposed) return;

      myCommitService.RequestCommit(this);
    }

    /// <summary>
    /// Does nothing once the view is disposed. After updating, it requests another commit if an
    /// update is still pending, so updates asked for in the meantime are picked up.
    /// </summary>
    private void FinishBackgroundUpdate()
    {
      if (TreeModelView.IsDisposed) return;

      PerformUpdate();

      if (UpdatePending != UpdateKind.None)
        myCommitService.RequestCommit(this);

      if (myUpdateBarEvent != null)
        myUpdateBarEvent.FireIncoming();
    }

    private sealed class PresentationSnapshotUpdate
    {
      public Dictionary<TreeModelNode, PresentationState> snapshot;
      public MyTreeModelBrowserPanelPsiWPF panel;

      public void TakeSnapshot()
      {
        // Captures the presentation state of each node currently in the view.
        snapshot = this.panel.TreeModelView.CreatePresentationSnapshot();
      }

      /// <summary>
      /// Presents each snapshot node into a fresh item with the wrapped presenter, then replaces
      /// the cache in one Set call. A null snapshot, meaning TakeSnapshot was never called, leaves
      /// the cache untouched. The interrupt check before each node can throw, which abandons the
      /// loop before Set and keeps the previous cache.
      /// </summary>
      public void ApplySnapshot()
      {
        if (snapshot == null)
        {
          return;
        }
        Dictionary<TreeModelNode, IPresentableItem> data = new Dictionary<TreeModelNode, IPresentableItem>();
        foreach (KeyValuePair<TreeModelNode, PresentationState> snapshotValue in snapshot)
        {
          InterruptableActivityCookie.CheckAndThrow(null);
          PresentableItem newItem = new PresentableItem();
          this.panel.myCachingPresenter.Presenter.UpdateItem(snapshotValue.Key, newItem, snapshotValue.Value);
          data.Add(snapshotValue.Key, newItem);
        }
        this.panel.myCachingPresenter.Set(data);
      }
    }
  }
}
