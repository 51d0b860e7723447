/*
 * Provides the Open Containing Folder action, which opens Explorer with the file of the data
 * context's document window selected.
 */
using System.Diagnostics;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
	[Action("Open Containing Folder", Id=7543)]
  public class OpenContainingFolderActionHandler : INeedMainThreadToUpdateAction, IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      bool available = TryGetFileName(context) != null;
      presentation.Visible = available;
      return available;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      FileSystemPath path = TryGetFileName(context);
	    if (path == null) return;
			// The /select switch makes Explorer open the parent folder with the file highlighted;
			// the quotes keep a path with spaces as one argument.
			Process.Start("explorer", "/select, \"" + path.FullPath + "\"");
    }

    [CanBeNull]
    private static FileSystemPath TryGetFileName(IDataContext context)
    {
      var activeDocumentWindow = context.GetData<DockingWindow>(DockingConstants.DockingWindow) as DocumentWindow;
      if (activeDocumentWindow == null || StringUtil.IsEmpty(activeDocumentWindow.FileName)) return null;
      var path = FileSystemPath.TryParse(activeDocumentWindow.FileName);
      // Uses the same gate as Copy Full Path's Update: an empty, relative or missing path yields
      // null, which hides the action and makes Execute do nothing.
      if (path.IsEmpty || !path.IsAbsolute || !path.ExistsFile) return null;
      return path;
    }
  }
}
