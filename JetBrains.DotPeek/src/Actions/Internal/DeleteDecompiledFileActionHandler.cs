/*
 * Deletes the file behind the current document tab, from an item placed in the tab's action menu
 * right after Open Containing Folder. Update and Execute both look up the document file from the
 * data context, and Update is marked to run on the main thread. Execute first asks for the current
 * tab to close and then deletes the file on disk.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.UI.ActionSystem.Actions.CloseAll;
using JetBrains.Application.UI.Actions;
using JetBrains.UI;
using JetBrains.ProjectModel;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action("Delete Decompiled File")]
  public class DeleteDecompiledFileActionHandler : IExecutableAction, INeedMainThreadToUpdateAction, IInsertAfter<TabbedWindowActionsActionGroup, OpenContainingFolderActionHandler>
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return DocumentWindowUtil.TryGetDocumentFile(context) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var file = DocumentWindowUtil.TryGetDocumentFile(context);
      if (file == null)
        return;

      var items = context.GetCloseAllItems();
      // Only items with IsCurrentItem set are passed to QueryClose, so the other open tabs stay
      // open.
      items.QueryClose(items.Items.Where(x => x.IsCurrentItem));

      file.DeleteFile();
    }
  }
}
