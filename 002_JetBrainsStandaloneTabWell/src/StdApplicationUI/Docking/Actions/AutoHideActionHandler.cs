using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.ActionManagement;
using JetBrains.UI.ActionsRevised;
using Action=JetBrains.UI.ActionsRevised.ActionAttribute;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.AutoHide", "Toggle Auto Hide", Id=5383)]
  public class AutoHideActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Passing no target state keeps the toggle available in every state, but only for tool
		/// windows.
		/// </summary>
		public AutoHideActionHandler() : base(DockingCommands.ToggleWindowAutoHideState, false, new System.Nullable<DockingWindowState>())
		{
			// Intentional blank body :(
		}
  }
}
