using JetBrains.DataFlow;
using JetBrains.UI.Application;
using System.Windows;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow
{
  /// <summary>
  /// Also an IWin32Window so Windows Forms dialogs can be parented to the native handle of the WPF
  /// main window.
  /// </summary>
  public interface IWpfMainWindow : IMainWindow, System.Windows.Forms.IWin32Window
  {
    /// <summary>
    /// The platform's <see cref="Window"/>, or <c>null</c> if no main window
    /// currently exists, and hasn't existed since this lifetime was created
    /// </summary>
    IProperty<Window> MainWindow { get; }
  }
}
