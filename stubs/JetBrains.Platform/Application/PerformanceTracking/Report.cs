// Stand-in for the platform's performance report: one measured result.
namespace JetBrains.Application.PerformanceTracking
{
  public class Report
  {
  }
}
