/*
 * Declares the Dock as Document action, which routes the make-document command to the window in
 * the data context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.DockAsDocument", "Dock as Document", Id=4980)]
  public class DockAsDocumentActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Document windows are allowed; windows already in Document state are excluded.
		/// </summary>
		public DockAsDocumentActionHandler() : base(DockingCommands.MakeDocument, true, new DockingWindowState?(DockingWindowState.Document))
		{
			// Intentional blank body :(
		}
  }
}
