/*
 * Per-solution-instance cache component that adds no behavior of its own: the constructor forwards
 * every dependency, in the same order, to SolutionCaches. A change to the SolutionCaches
 * constructor signature has to be mirrored here.
 */
using JetBrains.Application;
using JetBrains.Application.PersistentMap;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.ProjectModel.Settings.Storages;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionInstanceComponent]
  public class DotPeekCaches : SolutionCaches
  {
    public DotPeekCaches(Lifetime lifetime, ILogger logger, ISettingsStore settingsStore, ISolution solution,
      IApplicationHost applicationHost,
      SolutionSettingsReadyForSolutionInstanceComponent solutionSettingsReadyForSolutionInstanceComponent,
      DbDriverManager driverManager, PolymorphicMarshallers polymorphicMarshallers, IShellLocks taskHost) : base(
      lifetime, logger, settingsStore, solution, applicationHost, solutionSettingsReadyForSolutionInstanceComponent,
      driverManager, polymorphicMarshallers, taskHost)
    {
    }
  }
}
