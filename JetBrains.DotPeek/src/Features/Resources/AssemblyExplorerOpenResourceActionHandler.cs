/*
 * An action that opens a resource from the assembly explorer. Update enables it only when exactly
 * one tree node is selected and that node converts to a resource navigation target. Execute then
 * hands the selected node to the explorer descriptor to navigate.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.IDE.TreeBrowser;
using JetBrains.UI;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.TreeView;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  [ActionHandler]
  public class AssemblyExplorerOpenResourceActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var selectedNodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      // No selection or a multiple selection disables the action.
      if (selectedNodes == null || selectedNodes.Count != 1)
        return false;

      var navigationTarget = ResourceNavigationUtil.ConvertNodeToNavigationTarget(selectedNodes[0]);
      return navigationTarget != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // The action does nothing unless the data context comes from the assembly explorer's
      // descriptor.
      var descriptor = context.GetData(TreeModelBrowser.TREE_MODEL_DESCRIPTOR) as AssemblyExplorerDescriptor;
      if (descriptor == null)
        return;

      var popupWindowContext = context.GetData(DataConstants.PopupWindowContextSource);
      if (popupWindowContext == null)
        return;
      
      var selectedNodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (selectedNodes == null || selectedNodes.Count != 1)
        return;

      // Execute does not repeat the navigation-target check that Update makes; it passes the
      // single selected node straight to the descriptor.
      descriptor.Navigate(selectedNodes[0], popupWindowContext, true);
    }
  }
}
