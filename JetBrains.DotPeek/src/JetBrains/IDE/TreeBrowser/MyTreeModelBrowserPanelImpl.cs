/*
 * Base tree-browser panel that builds its tree lazily and keeps it in step with a
 * TreeModelBrowserDescriptorBase. OnLoading builds the control once through
 * InitializeCustomControl, which gets the tree from a subclass via CreateTree. Until then, update
 * requests raised by the descriptor are ignored. Updates are merged into a pending UpdateKind and
 * applied through the descriptor. They then either replace the view's model or refresh node
 * presentation, both of which subclasses implement. Preview orientation, visibility and splitter
 * position are kept in the persistence object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.Application.Threading;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.ProjectModel;
using JetBrains.Threading;
using JetBrains.TreeModels;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.TreeListView;
using JetBrains.UI.TreeView;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

using JetBrains.ActionManagement;
using JetBrains.UI.CrossFramework;
using Orientation=System.Windows.Forms.Orientation;
using JetBrains.DotPeek.AssemblyExplorer;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PanelControl = DevExpress.XtraEditors.PanelControl;

namespace JetBrains.IDE.TreeBrowser
{
  public abstract partial class MyTreeModelBrowserPanelImpl
  {
    protected static readonly TimeSpan KeyboardDelay = TimeSpan.FromSeconds(0.5);
    protected readonly Lifetime myLifetime;
    private readonly TreeModelBrowserDescriptorBase myDescriptor;
    private readonly ISolution mySolution;
    private readonly ITreeModelBrowserPanelPersistance myPersistance;
    /// <summary>
    /// OnLoading sets this once before the control is built. It stops the control being built twice
    /// and gates descriptor update requests.
    /// </summary>
    private bool myInitializedCustom;

    private System.Windows.Forms.Control myPreviewControl;

    private SplittedContainer mySplitContainer;
    private TreeModel myTreeModel;
    private readonly IProperty<bool> myIsPreviewVisible;
    private readonly IProperty<WindowFrame> myOuterFrame;
    private readonly WindowFrame myPreviewFrame;
    private GroupingEvent mySynchronizePreview;
    private readonly IShellLocks myShellLocks;
    private readonly IActionBarManager myActionBarManager;
    protected IActionBar ActionBar { get; private set; }
    /// <summary>
    /// The strongest update still owed to the view: None, Presentation or Model.
    /// </summary>
    protected UpdateKind UpdatePending { get; private set; }
    private readonly Decorator myHostingControl;
    private EitherControl myHostingEitherControl;

    public EitherControl Control
    {
      get
      {
        return myHostingEitherControl;
      }
    }

    protected virtual void InitializeCustomBar()
    {}

    private void DescriptorUpdateRequested(object sender, UpdateEventArgs e)
    {
      // Requests arriving before the tree exists are ignored here, since applying them would reach
      // a view that CreateTree hasn't built yet.
      if (!myInitializedCustom)
        return;
      RequestUpdate(e.Kind, e.Immediate);
    }

    protected abstract void UpdateAllNodesPresentation();
    protected abstract void ReplaceModel(TreeModel treeModel);

    /// <summary>
    /// The base behaviour applies pending updates at once; subclasses can override this to defer
    /// them.
    /// </summary>
    protected virtual void RequestPendingUpdate()
    {
      PerformUpdate();
    }

    protected virtual void RequestImmediateUpdate()
    {
      PerformUpdate();
      if (ActionBar != null)
        ActionBar.Update();
    }

    /// <summary>
    /// The new kind is merged into the pending one first. An immediate request performs the update
    /// and refreshes the action bar. A pending update then follows if the descriptor still reports
    /// work, or if the request wasn't immediate.
    /// </summary>
    protected void RequestUpdate(UpdateKind kind, bool immediate)
    {
      UpdatePending = CalculateUpdateKind(kind, UpdatePending);

      if (immediate)
        RequestImmediateUpdate();

      if (UpdatePending != UpdateKind.None)
        RequestPendingUpdate();
    }



    /// <summary>
    /// The descriptor's own NeedUpdate is merged in too, so an update pending on either side gets
    /// applied.
    /// </summary>
    protected virtual void PerformUpdate()
    {
      // compute real update kind - only update filter if model is recreated
      UpdateKind updateDiff = CalculateUpdateKind(myDescriptor.NeedUpdate(), UpdatePending);

      // do updating
      myDescriptor.Update(updateDiff);
      switch (updateDiff)
      {
      case UpdateKind.Presentation:
        UpdateAllNodesPresentation();
        break;
      case UpdateKind.Model:
        // A Model update replaces the view's model only when the descriptor hands out a different
        // model object. If it is the same instance, redrawing node presentation is enough.
        if (!ReferenceEquals(myTreeModel, myDescriptor.Model))
        {
          myTreeModel = myDescriptor.Model;
          ReplaceModel(myTreeModel);
        }
        else
          UpdateAllNodesPresentation();
        break;
      case UpdateKind.None:
        break;
      default:
        throw new ArgumentOutOfRangeException();
      }
      // Pending state is reset from the descriptor rather than to None, so anything the descriptor
      // still reports stays pending.
      UpdatePending = myDescriptor.NeedUpdate();
    }

    /// <summary>
    /// Returns the stronger of two kinds, ordered None &lt; Presentation &lt; Model. For example, a
    /// = Model with b = Presentation gives Model, and a = Presentation with b = Model keeps Model.
    /// Only b is range-checked; an unknown b throws.
    /// </summary>
    private UpdateKind CalculateUpdateKind(UpdateKind a, UpdateKind b)
    {
      UpdateKind result = b;
      switch (b)
      {
      case UpdateKind.None:
        result = a;
        break;
      case UpdateKind.Presentation:
        if (a == UpdateKind.Model)
          result = a;
        break;
      case UpdateKind.Model:
        break;
      default:
        throw new ArgumentOutOfRangeException();
      }
      return result;
    }

    public bool PreviewSupported
    {
      get
      {
        return false;
      }
    }

    public Orientation PreviewOrientation
    {
      get
      {
        // The container's Horizontal flag is inverted: true is reported as Orientation.Vertical
        // and false as Orientation.Horizontal.
        return !mySplitContainer.Horizontal ? Orientation.Horizontal : Orientation.Vertical;
      }
      set
      {
        if (value == PreviewOrientation)
          return;
        // Splitter positions are stored per orientation, so after the new orientation is saved,
        // the position saved for it is restored.
        mySplitContainer.Horizontal = value == Orientation.Vertical;
        myPersistance.SavePreviewOrientation(value);
        RestoreSplitPosition();
        OnPreviewOrientationChanged();
      }
    }

    public virtual bool PreviewVisible
    {
      get
      {
        return PreviewSupported && myIsPreviewVisible.Value;
      }
      set
      {
        // Setting the current value again, or setting it when previews aren't supported, changes
        // nothing and saves nothing.
        if (!PreviewSupported || value == myIsPreviewVisible.Value)
          return;
        myIsPreviewVisible.Value = value;
        myPersistance.SavePreviewVisible(value);
        mySplitContainer.PanelVisibility = value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
        // Showing the preview restores its splitter position and brings its content up to date
        // with the current selection.
        if (value)
        {
          RestoreSplitPosition();
          SynchronizePreview();
        }

        OnPreviewOrientationChanged();
      }
    }

    public string PreviewActionName
    {
      get
      {
        return myDescriptor.PreviewActionName;
      }
    }

    public IPresentableItem PreviewCaption
    {
      get
      {
        return mySplitContainer.Panel2.PresentableItem;
      }
      set
      {
        mySplitContainer.Panel2.PresentableItem = value;
      }
    }



    private void RestoreSplitPosition()
    {
      // 300 is passed as the default position for the current orientation.
      mySplitContainer.SplitterPosition = myPersistance.LoadPreviewSplitterPosition(PreviewOrientation, 300);
    }

    private void SplitterMoved(object sender, EventArgs e)
    {
      myPersistance.SavePreviewSplitterPosition(PreviewOrientation, mySplitContainer.SplitterPosition);
    }

    protected virtual void OnPreviewOrientationChanged()
    {}

    protected virtual void OnFocusedNodeChanged(EventArgs e)
    {
      QueueSynchronizePreview();
    }

    public virtual void SynchronizePreview()
    {
      using (myShellLocks.UsingReadLock())
      {
        // With PreviewSupport.NoCaption, the descriptor receives a null caption and its result is
        // discarded. Otherwise the panel's current caption goes in by ref, and whatever the
        // descriptor leaves there becomes the new caption.
        IPresentableItem updatePreview = myDescriptor.PreviewSupport == PreviewSupport.NoCaption
          ? null
          : mySplitContainer.Panel2.PresentableItem;
        myDescriptor.PreviewUpdate(myPreviewControl, SelectedModel(), ref updatePreview);
        if (myDescriptor.PreviewSupport != PreviewSupport.NoCaption)
          mySplitContainer.Panel2.PresentableItem = updatePreview;
      }
    }

    private void AdviseDescriptorUpdates()
    {
      // Removal in UnadviseDescriptorUpdates works with a fresh delegate, because delegates to the
      // same method and target compare equal.
      myDescriptor.UpdateRequested += new UpdateEventHandler(DescriptorUpdateRequested);
    }

    private void UnadviseDescriptorUpdates()
    {
      myDescriptor.UpdateRequested -= new UpdateEventHandler(DescriptorUpdateRequested);
    }

    private void BindPreviewFrame(Lifetime lifetimeOuterFrame, WindowFrame frameOuter)
    {
      // For the outer frame's lifetime, the preview frame's on-screen visibility is bound to the
      // preview flag and to the outer frame's visibility. The preview frame's switch-to-frame
      // requests are passed on to the outer frame.
      PropertyBinding.CreateAndMultibinding(lifetimeOuterFrame, myIsPreviewVisible, frameOuter.IsVisibleOnScreen,
                                       myPreviewFrame.IsVisibleOnScreen);
      myPreviewFrame.SwitchToFrameRequested.FlowInto(lifetimeOuterFrame, frameOuter.SwitchToFrameRequested);
    }

    private void ShowPreview()
    {
      PreviewVisible = true;
    }

    protected virtual void OnLoading()
    {
      if (!myInitializedCustom)
      {
        myInitializedCustom = true;
        InitializeCustomControl();
      }
    }

    protected virtual StructuredPresenter<TreeModelNode, IPresentableItem> GetPresenter()
    {
      return myDescriptor.Presenter;
    }

    protected virtual UIElement CreateActionBar(IActionBarManager actionBarManager, [NotNull] string actionID)
    {
      return actionBarManager.CreateActionBarForAvalonControl(myLifetime, actionID, (UIElement)Control);
    }

    protected abstract TreeModelNode SelectedModel();

    protected virtual void InitializeCustomControl()
    {
      // The model is recorded as current before the tree is built. The first Model update in
      // PerformUpdate therefore replaces it only if the descriptor has since moved to a different
      // instance.
      using (TreeModel.TreeModelUpdateCookie cookie = myDescriptor.Model.UpdateCookie())
      {
        myTreeModel = myDescriptor.Model;
        UIElement tree = CreateTree();
        if (PreviewSupported)
        {
          myPreviewControl = myDescriptor.PreviewCreateControl(myPreviewFrame);
          myIsPreviewVisible.Value = myPersistance.LoadPreviewVisible(myDescriptor.PreviewSupport == PreviewSupport.Required);
          mySplitContainer = new SplittedContainer();
          mySplitContainer.Horizontal = myPersistance.LoadPreviewOrientation(Orientation.Horizontal) == Orientation.Vertical;
          mySplitContainer.FixedPanel = SplitFixedPanel.Panel1;
          mySplitContainer.Dock = DockStyle.Fill;
          mySplitContainer.Panel1.MinSize = 20;
          mySplitContainer.Panel1.ShowCaption = false;
          mySplitContainer.Panel1.BorderStyle = BorderStyles.NoBorder;
          mySplitContainer.Panel2.MinSize = 20;
          mySplitContainer.Panel2.ShowCaption = true;
          mySplitContainer.Panel2.CaptionLocation = DevExpress.Utils.Locations.Left;
          mySplitContainer.Panel2.BorderStyle = BorderStyles.NoBorder;
          mySplitContainer.SplitterPositionChanged += SplitterMoved;
          myPreviewControl.Dock = DockStyle.Fill;
          mySplitContainer.Panel2.Controls.Add(myPreviewControl);
          mySplitContainer.PanelVisibility = myIsPreviewVisible.Value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
          RestoreSplitPosition();
        }
        else
          myHostingControl.Child = tree;

        // Subclasses add their own bar here, after the tree exists.
        InitializeCustomBar();

        if (!string.IsNullOrEmpty(myDescriptor.ActionBarID) && myActionBarManager != null)
        {
          UIElement actionBar = CreateActionBar(myActionBarManager, myDescriptor.ActionBarID);
          if (actionBar != null)
            Assertion.Fail("ActionBar is not supported");
        }
      }
    }


    protected abstract System.Windows.UIElement CreateTree();
    protected ISolution Solution
    {
      get { return mySolution; }
    }

    public TreeModelBrowserDescriptorBase Descriptor
    {
      get { return myDescriptor; }
    }

    public TreeModel TreeModel
    {
      get { return myTreeModel; }
    }
  }
}
