// Stand-in for the platform's taskbar button: it keeps the progress state; the Windows taskbar is not reached from here.
namespace JetBrains.Application.StdApplicationUI.TaskBar
{
  [ShellComponent]
  public class TaskBarManager : ITaskBarManager
  {
    public TaskBarProgressState ProgressState { get; private set; }

    public void SetProgressState(TaskBarProgressState state) => ProgressState = state;
  }
}
