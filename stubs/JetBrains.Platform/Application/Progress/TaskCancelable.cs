// Stand-in for the platform's choice whether a task run with progress can be cancelled.
namespace JetBrains.Application.Progress
{
  public enum TaskCancelable { No, Yes }
}
