// Stand-in for the platform's main window of an application: a Win32 window, whose handle callers use.
namespace JetBrains.UI.Application
{
  public interface IMainWindow : System.Windows.Forms.IWin32Window
  {
  }
}
