// Stand-in for the platform's Windows taskbar button of the program.
namespace JetBrains.Application.StdApplicationUI.TaskBar
{
  public interface ITaskBarManager
  {
    void SetProgressState(TaskBarProgressState state);
  }
}
