/*
 * Runs a caller's action and afterwards reactivates whichever docking window was active before it,
 * read from the docking manager's active-window property.
 */
using System;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
	[ShellComponent]
	public class ActiProFrameFocusHelper : IFrameFocusHelper
	{
		private readonly IActiProDockingManager myDockingManager;

		public ActiProFrameFocusHelper(IActiProDockingManager dockingManager)
		{
			myDockingManager = dockingManager;
		}

		public void KeepCurrentFrame(Action nested)
		{
			var dockingWindow = myDockingManager.ActiveDockingWindow.Value;
			try
			{
				nested.Invoke();
			}
			finally
			{
				// Runs in finally, so the window is reactivated even if the action throws; skipped
				// when no window was active.
				if (dockingWindow != null) dockingWindow.Activate();
			}
		}
	}
}
