// Stand-in for the platform's performance tracking: the stand-in measures nothing, so there are no reports to take.
using System.Collections.Generic;

namespace JetBrains.Application.PerformanceTracking
{
  [ShellComponent]
  public class PerformanceTracking : IPerformanceTracking
  {
    public List<Report> PopResults() => new List<Report>();
  }
}
