/*
 * Deletes the file behind the active document window after first asking the tab container to close
 * the current tab. It is shown only when a document file exists, and its interface places it after
 * OpenContainingFolderActionHandler in the tabbed-window actions group.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.DataContext;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Utils;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;

namespace JetBrains.DotPeek.Actions.Internal
{
    [Action(typeof(Strings), "DeleteDecompiledFileActionText")]
    public class DeleteDecompiledFileActionHandler : IExecutableAction, INeedMainThreadToUpdateAction, IInsertAfter<TabbedWindowActionsActionGroup, OpenContainingFolderActionHandler>
    {
        public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
        {
            return DocumentWindowUtil.TryGetDocumentFile(context) != null;
        }

        public void Execute(IDataContext context, DelegateExecute nextExecute)
        {
            var sourceFile = DocumentWindowUtil.TryGetDocumentFile(context);
            if (sourceFile == null) return;

            var closeAllItems = context.GetCloseAllItems();
            // The close request covers only the current item, and its result is ignored, so the
            // delete below runs whatever the query returns.
            closeAllItems.QueryClose(closeAllItems.Items.Where(x => x.IsCurrentItem));

            sourceFile.DeleteFile();
        }
    }
}
