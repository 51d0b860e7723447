/*
 * Declares the New Vertical Tab Group action, which routes the move-to-new-vertical-container
 * command to the window in the data context.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{
  [Action("Docking.NewVerticalTabGroup", "New Vertical Tab Group", Id = 1086)]
  public class NewVerticalTabGroupActionHandler : DockedWindowBaseActionHandler, IExecutableAction
  {
		/// <summary>
		/// Document windows are allowed and there is no state filter.
		/// </summary>
		public NewVerticalTabGroupActionHandler() : base(DockingCommands.MoveToNewVerticalContainer, true, new System.Nullable<DockingWindowState>())
		{
			// Intentional blank body :(
		}
  }
}
