// Stand-in for the platform's watchdog of the open solution's files.
namespace JetBrains.ProjectModel.SolutionWatchdog
{
  public class SolutionWatchdog
  {
    /// <summary>The part that tells which solution the watchdog follows.</summary>
    public class SolutionToWatch
    {
    }
  }
}
