// Stand-in for the platform's runner of tasks with progress.
namespace JetBrains.Application.Progress
{
  public interface ITaskExecutor
  {
  }
}
