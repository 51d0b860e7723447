// Stand-in for the platform's receiver of performance results.
using JetBrains.Annotations;

namespace JetBrains.Application.PerformanceTracking
{
  public interface IPerformanceTrackingReporter
  {
    void Report([NotNull] string result);
  }
}
