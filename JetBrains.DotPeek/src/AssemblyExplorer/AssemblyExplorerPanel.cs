/*
 * Hosts the assembly explorer tree in a panel. Keyboard handling is attached to the tree view once
 * that view is built, and detached when the panel's lifetime ends. Removing the selected nodes
 * goes through a named action in the action manager. Opening a node hands it to the descriptor's
 * Navigate.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Features.Common.TreePsiBrowser;
using JetBrains.IDE.TreeBrowser.WPF;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  public partial class AssemblyExplorerPanel : MyTreeModelBrowserPanelPsiWPF
  {
    private readonly IActionManager myActionManager;
    /// <summary>
    /// Subscribes the panel's PreviewKeyDown handler, so it sees key presses before the tree view
    /// acts on them. TreeModelView must already exist when this is called.
    /// </summary>
    void ToggleKeyboardDelete()
    {
      TreeModelView.PreviewKeyDown += PreviewKeyDown;
    }

    void UntoggleKeyboardDelete()
    {
      TreeModelView.PreviewKeyDown -= PreviewKeyDown;
    }

    void RemoveSelected()
    {
      // The removal runs only if the named action is available in the current context; otherwise
      // nothing happens.
      ActionManagerEx.ExecuteActionIfAvailable(myActionManager, "AssemblyExplorerRemoveAssemblyNodes");
    }

    void OpenSelected()
    {
      var node = SelectedModel();
      // With nothing selected there is nothing to open.
      if (node == null)
        return;

      Descriptor.Navigate(node, TreeModelView.WindowContextSource, true);
    }

    public AssemblyExplorerPanel(Lifetime lifetime, TreeModelBrowserDescriptor descriptor,
      IActionBarManager actionBar, IShellLocks locks, IActionManager actionManager)
      : base(lifetime, descriptor, actionBar, locks)
    {
      myActionManager = actionManager;
    }

    /// <summary>
    /// The tree is made when the panel is first shown; from then on, for the panel's lifetime, Enter opens the selected
    /// node and Delete removes the selected ones.
    /// </summary>
    protected override void CustomizeTreeView(TreeModelPresentableViewWPF treeModelView)
    {
      base.CustomizeTreeView(treeModelView);
      ToggleKeyboardDelete();
      // This pairs the subscription above with its removal, so the handler does not stay attached
      // to the tree view after the panel's lifetime ends.
      myLifetime.AddAction(UntoggleKeyboardDelete);
    }
  }
}
