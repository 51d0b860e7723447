// Stand-in for the platform's WPF main window: the window of the program, once it exists. Callers name it both ways.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.StdApplicationUI
{
  public interface IWpfMainWindow
  {
    IProperty<Window> MainWpfWindow { get; }

    IProperty<Window> MainWindow { get; }
  }
}
