/*
 * Provides the Copy Full Path action, which puts the file name of the data context's document
 * window on the clipboard.
 */
using System.Windows.Forms;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
	[Action("Copy Full Path", Id=2842)]
	public class CopyFullPathActionHandler : INeedMainThreadToUpdateAction, IExecutableAction
	{
		public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
		{
			DocumentWindow activeDocumentWindow = context.GetData<DockingWindow>(DockingConstants.DockingWindow) as DocumentWindow;
			bool active = activeDocumentWindow != null && !StringUtil.IsEmpty(activeDocumentWindow.FileName);
			if (active)
			{
				FileSystemPath mtr = FileSystemPath.TryParse(activeDocumentWindow.FileName);
				// Shown only when the name parses to an absolute path of an existing file; e.g. a
				// relative name such as "a.txt" hides the action.
				active &= !mtr.IsEmpty && mtr.IsAbsolute && mtr.ExistsFile;
			}
			presentation.Visible = active;
			return active;
		}

		public void Execute(IDataContext context, DelegateExecute nextExecute)
		{
			DocumentWindow activeDocumentWindow = context.GetData<DockingWindow>(DockingConstants.DockingWindow) as DocumentWindow;
			// Repeats only the null and empty checks from Update, and copies the FileName text as
			// stored rather than the parsed path.
			if (activeDocumentWindow == null || StringUtil.IsEmpty(activeDocumentWindow.FileName))
			{
				return;
			}
			Clipboard.SetText(activeDocumentWindow.FileName);
		}
	}
}
