/*
 * Shared docking identifiers: action ID strings matching the Action attributes of the docking
 * handlers, an action group name, and the data key for the context's docking window.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application.DataContext;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
	public static class DockingConstants
	{
		public const string ActionFloatId  = "Docking.Float";
		public const string ActionDockId = "Docking.Dock";
		public const string ActionDockAsDocumentId = "Docking.DockAsDocument";
		public const string ActionAutoHideId = "Docking.AutoHide";
		public const string ActionNewHorizontalTabGroupId = "Docking.NewHorizontalTabGroup";
		public const string ActionNewVerticalTabGroupId = "Docking.NewVerticalTabGroup";
		public const string ActionGroupId  = "TabbedWindowActions";

		/// <summary>
		/// The key the docking action handlers read from IDataContext to find their target window.
		/// </summary>
		public static readonly DataConstant<DockingWindow> DockingWindow = new DataConstant<DockingWindow>("DockingWindow");
  }

}
