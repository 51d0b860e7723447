/*
 * Declares the layout settings key for the main window's last position and window state.
 */
using System.Windows;
using JetBrains.Application.Settings;
using JetBrains.UI.Settings;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow
{
	[SettingsKey(typeof (LayoutSettings), "Main Window Settings of a Standalone Application")]
	public class TabWellMainWindowSettings
	{
        [SettingsEntry("[0,0](1024,768)", "MRU main window position.")]
		public OwnedDialogPosition Position;

		/// <summary>
		/// Defaults to null; this field is readonly, unlike Position.
		/// </summary>
		[SettingsEntry(null, "Window state")]
        public readonly WindowState State;
	}
}
