/*
 * Registers dotPeek's solution-level cache component, which adds no behaviour of its own. Every
 * dependency is forwarded unchanged to SolutionCaches, so all cache storage and lifetime handling
 * come from the base class.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.PersistentMap;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [SolutionInstanceComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
  public class DotPeekCaches : SolutionCaches
  {
    /// <summary>
    /// Parameters map one to one onto the base constructor, so adding or reordering one needs the
    /// same change in the base call.
    /// </summary>
    public DotPeekCaches(
      Lifetime lifetime,
      ILogger logger,
      ISettingsStore settingsStore,
      ISolution solution,
      IApplicationHost applicationHost,
      DbDriverManager driverManager,
      PolymorphicMarshallers polymorphicMarshallers,
      IShellLocks taskHost)
      : base(lifetime, logger, settingsStore, solution, applicationHost, driverManager, polymorphicMarshallers, taskHost)
    {
    }
  }
}
