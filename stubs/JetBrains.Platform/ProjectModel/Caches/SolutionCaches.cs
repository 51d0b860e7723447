// Stand-in for the platform's caches of a solution; the stand-in keeps no cache on disk.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.PersistentMap;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.Settings.Storages;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Caches
{
  public class SolutionCaches : ISolutionCaches
  {
    /// <summary>
    /// Every argument is ignored and nothing is set up, unlike the platform's class, which uses
    /// them to open the solution's cache storage.
    /// </summary>
    public SolutionCaches([NotNull] Lifetime lifetime, [NotNull] ILogger logger, [NotNull] ISettingsStore settingsStore, [NotNull] ISolution solution,
      [NotNull] IApplicationHost applicationHost, [NotNull] SolutionSettingsReadyForSolutionInstanceComponent solutionSettingsReady,
      [NotNull] DbDriverManager driverManager, [NotNull] PolymorphicMarshallers polymorphicMarshallers, [NotNull] IShellLocks taskHost) { }
  }
}
