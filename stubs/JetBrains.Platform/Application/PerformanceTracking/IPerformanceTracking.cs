// Stand-in for the platform's performance tracking: the reports gathered since they were last taken.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Application.PerformanceTracking
{
  public interface IPerformanceTracking
  {
    /// <summary>The reports gathered so far; the tracking starts again empty.</summary>
    [NotNull] List<Report> PopResults();
  }
}
