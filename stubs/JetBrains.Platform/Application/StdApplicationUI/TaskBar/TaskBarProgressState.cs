// Stand-in for the platform's progress states of the taskbar button.
namespace JetBrains.Application.StdApplicationUI.TaskBar
{
  public enum TaskBarProgressState
  {
    Hidden,
    Indeterminate
  }
}
