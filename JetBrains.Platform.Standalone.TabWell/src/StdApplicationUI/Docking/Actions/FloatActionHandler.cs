/*
 * Declares the Float action, which routes the make-floating command to the window in the data
 * context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.Float", "Float", Id=5787)]
  public class FloatActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Document windows are allowed; windows already Floating are excluded.
		/// </summary>
		public FloatActionHandler() : base(DockingCommands.MakeFloating, true, new DockingWindowState?(DockingWindowState.Floating))
		{
			// Intentional blank body :(
		}
  }
}
