// Stand-in for the platform's WPF main window: the window of the program, once it exists.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.StdApplicationUI
{
  public interface IWpfMainWindow
  {
    IProperty<Window> MainWpfWindow { get; }
  }
}
