// Stand-in for the platform's main window of an application.
namespace JetBrains.UI.Application
{
  public interface IMainWindow
  {
  }
}
