/*
 * Deletes the file shown in the active document window. Update enables the action only while the
 * data context yields a document file. Execute first closes the current editor tab through the
 * close-all items, then deletes the file at that location.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.ActionManagement;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.ActionsRevised.Handlers;
using JetBrains.UI.ActionSystem.Actions.CloseAll;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;
using JetBrains.UI.CommonDialogs;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  [Action("Delete Decompiled File", Id = 5413), InternalAction]
  public class DeleteDecompiledFileActionHandler : INeedMainThreadToUpdateAction, IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return DocumentWindowUtil.TryGetDocumentFile(context) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var location = DocumentWindowUtil.TryGetDocumentFile(context);
      // Execute repeats the lookup from Update and does nothing if no document file is found.
      if (location == null)
        return;

      var items = JetBrains.UI.DataConstants.GetCloseAllItems(context);
      // Only items flagged as the current item are passed to QueryClose, so other open tabs are
      // not asked to close.
      items.QueryClose(items.Items.Where(x => x.IsCurrentItem));

      location.DeleteFile();
    }
  }
}
