// Stand-in for the platform's main window of an application that shows none.
namespace JetBrains.UI.Application
{
  public class NullMainWindow : IMainWindow
  {
  }
}
