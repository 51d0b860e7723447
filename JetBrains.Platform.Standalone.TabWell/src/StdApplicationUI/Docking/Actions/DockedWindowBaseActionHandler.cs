/*
 * Base for the docking actions: picks the docking window from the data context as the element a
 * routed command is sent to, or returns null when that window does not qualify.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.DataContext;
using JetBrains.Standalone.Shell.ActionManagement;
using System.Windows;
using System.Windows.Input;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions
{

	public class DockedWindowBaseActionHandler : RoutedCommandActionHandler
	{
		private readonly bool myShowIfDocumentWindow;
		private readonly System.Nullable<DockingWindowState> myState;

		protected DockedWindowBaseActionHandler(RoutedCommand routedUiCommand, bool showIfDocumentWindow, System.Nullable<DockingWindowState> state) : base(routedUiCommand, true)
		{
			myShowIfDocumentWindow = showIfDocumentWindow;
			myState = state;
		}

		protected override UIElement GetRoutedElement(IDataContext context)
		{
      DockingWindow dataResult = context.GetData<DockingWindow>(DockingConstants.DockingWindow);
			if (dataResult == null)
			{
				return null;
			}
      if (!myShowIfDocumentWindow && dataResult is DocumentWindow)
      {
        return null;
      }
			DockingWindowState dockingWindowState = dataResult.State;
			System.Nullable<DockingWindowState> myState = this.myState;
			// The non-short-circuit & with GetValueOrDefault means that, when no target state is
			// set, the comparison still runs against the default enum value, but HasValue false
			// makes the test fail, so any state passes; e.g. Float rejects a window already
			// Floating, while Auto Hide rejects none.
			if (dockingWindowState == myState.GetValueOrDefault() & myState.HasValue)
			{
				return null;
			}
			return dataResult;
		}
	}

}
