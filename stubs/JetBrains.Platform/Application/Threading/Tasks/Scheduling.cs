// Stand-in for the platform's task scheduling kinds: where a task of the task host runs.
namespace JetBrains.Application.Threading.Tasks
{
  public enum Scheduling
  {
    /// <summary>On the main thread.</summary>
    MainGuarded,
    /// <summary>On a pool thread.</summary>
    FreeThreaded,
    /// <summary>On a pool thread, as background processing.</summary>
    ProcessContinuously,
  }
}
