/*
 * Declares the Toggle Auto Hide action, which routes the toggle-auto-hide docking command to the
 * window in the data context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.AutoHide", "Toggle Auto Hide", Id=5383)]
  public class AutoHideActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Excludes document windows; with no target state, every other docking window qualifies.
		/// </summary>
		public AutoHideActionHandler() : base(DockingCommands.ToggleWindowAutoHideState, false, new System.Nullable<DockingWindowState>())
		{
			// Intentional blank body :(
		}
  }
}
