/*
 * Declares the Dock action, which routes the make-docked command to the window in the data
 * context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.Dock", "Dock", Id=9681)]
  public class DockActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Tool windows only, and none already Docked.
		/// </summary>
		public DockActionHandler() : base(DockingCommands.MakeDocked, false, new DockingWindowState?(DockingWindowState.Docked))
		{
			// Intentional blank body :(
		}
  }
}
