/*
 * Splits dock site creation from use: IActiProDockSiteProvider creates or returns the dock site
 * property, and IActiProDockingManager adds that dock site and the active Actipro docking window
 * to the general docking contract.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  public interface IActiProDockSiteProvider
  {
    IProperty<DockSite> CreateDockSite([NotNull] Lifetime lifetime);
  }

  public interface IActiProDockingManager : ITabWellDockingManager
  {
    IProperty<DockSite> DockSite { get; }
    IProperty<DockingWindow> ActiveDockingWindow { get; }
  }
}
