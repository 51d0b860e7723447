// Stand-in for the platform's descriptor of a tree browser: the tree model and presenter a panel shows, its updates, preview and navigation.
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;
using JetBrains.UI.WindowManagement;

namespace JetBrains.IDE.TreeBrowser
{
  /// <summary>
  /// Keeps the largest update kind asked for until Update sets it back to None. Each virtual member
  /// defaults to no action bar, context menu, preview, drag-drop or navigation.
  /// </summary>
  public abstract class TreeModelBrowserDescriptorBase
  {
    protected readonly ISolution mySolution;
    private UpdateKind myNeedUpdate;

    protected TreeModelBrowserDescriptorBase([CanBeNull] ISolution solution)
    {
      mySolution = solution;
    }

    [CanBeNull] public ISolution Solution => mySolution;

    [NotNull] public abstract TreeModel Model { get; }

    [NotNull] public abstract StructuredPresenter<TreeModelNode, IPresentableItem> Presenter { get; }

    [CanBeNull] public virtual string ActionBarID => null;

    [CanBeNull] public virtual string ContextMenuID => null;

    public virtual bool GuardActions => false;

    public virtual string PreviewActionName => null;

    public virtual PreviewSupport PreviewSupport => PreviewSupport.None;

    public virtual bool DragDropSupported => false;

    /// <summary>Raised with each update asked for; the panel showing the tree takes it.</summary>
    public event UpdateEventHandler UpdateRequested;

    protected void RequestUpdate(UpdateKind kind, bool immediate)
    {
      if (kind > myNeedUpdate) myNeedUpdate = kind;
      UpdateRequested?.Invoke(this, new UpdateEventArgs(kind, immediate));
    }

    public UpdateKind NeedUpdate() => myNeedUpdate;

    /// <summary>The update is done: nothing more is needed until asked again.</summary>
    public virtual void Update(UpdateKind kind)
    {
      myNeedUpdate = UpdateKind.None;
    }

    [CanBeNull] public virtual Control PreviewCreateControl([NotNull] WindowFrame frame) => null;

    public virtual void PreviewUpdate([CanBeNull] Control control, [CanBeNull] TreeModelNode node, ref IPresentableItem caption) { }

    public virtual DragResponse Dragging([CanBeNull] TreeModelViewNode viewNode, [NotNull] DragEventArgs data) => new DragResponse();

    public virtual DragDropEffects DragStarting([NotNull] IList<TreeModelViewNode> selectedNodes, [NotNull] IDataObject dataObject) => DragDropEffects.None;

    public virtual bool Navigate([CanBeNull] TreeModelNode node, [CanBeNull] PopupWindowContextSource windowContext, bool transferFocus) => false;
  }
}
