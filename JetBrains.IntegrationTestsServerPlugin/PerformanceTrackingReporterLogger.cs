/*
 * Forwards performance-tracking results to the shared logger, as a component registered at shell
 * scope.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.PerformanceTracking;
using JetBrains.Util.Logging;

namespace JetBrains.IntegrationTestsServerPlugin
{
    [ShellComponent]
    public class PerformanceTrackingReporterLogger : IPerformanceTrackingReporter
    {
        public void Report([NotNull] string result)
        {
            // Passes the result text through unchanged, with no filtering or formatting here.
            Logger.LogMessage(result);
        }
    }
}
