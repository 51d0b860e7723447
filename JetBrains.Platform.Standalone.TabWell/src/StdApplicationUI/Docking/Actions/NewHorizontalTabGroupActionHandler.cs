/*
 * Declares the New Horizontal Tab Group action, which routes the move-to-new-horizontal-container
 * command to the window in the data context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.NewHorizontalTabGroup", "New Horizontal Tab Group", Id = 1490)]
  public class NewHorizontalTabGroupActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Document windows are allowed and there is no state filter.
		/// </summary>
		public NewHorizontalTabGroupActionHandler() : base(DockingCommands.MoveToNewHorizontalContainer, true, new System.Nullable<DockingWindowState>())
		{
			// Intentional blank body :(
		}
  }

}
