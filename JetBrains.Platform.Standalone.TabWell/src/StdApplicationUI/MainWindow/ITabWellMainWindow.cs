/*
 * Extends the WPF main window contract with observable properties for a hosted content presenter
 * and an activation flag.
 */
using System.Windows.Controls;
using JetBrains.DataFlow;
using JetBrains.UI.Application;
using JetBrains.UI.StdApplicationUI;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow
{
  public interface ITabWellMainWindow : IWpfMainWindow
  {
    IProperty<ContentPresenter> ContentPresenter { get; }
    IProperty<bool> CanActivate { get;}
  }
}
