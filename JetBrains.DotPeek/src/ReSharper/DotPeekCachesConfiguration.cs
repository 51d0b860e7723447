/*
 * Supplies this program's solution caches configuration by passing its settings, solution, product
 * and storage dependencies straight to the platform base class and keeping the program's own
 * configuration alongside.
 */
using JetBrains.Application;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.ProjectModel.Settings.Storages;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
  /// <summary>
  /// Registered as a solution instance component, so the container builds one for each solution
  /// together with its dependencies.
  /// </summary>
  [SolutionInstanceComponent]
  public class DotPeekCachesConfiguration : SolutionCachesConfiguration
  {
    private readonly DotPeekConfiguration myDotPeekConfiguration;

    /// <summary>
    /// The personal and shared settings storages are taken only so they are ready before the base
    /// class reads settings.
    /// </summary>
    public DotPeekCachesConfiguration(Lifetime lifetime, ISettingsStore settingsStore, ISolution solution,
      IApplicationDescriptor applicationDescriptor, ProductSettingsLocation productSettingsLocation,
      SolutionSettingsStoragePersonal needToBeReady, SolutionSettingsStorageShared needToBeReady2,
      DotPeekConfiguration dotPeekConfiguration)
      : base(lifetime, settingsStore, solution, applicationDescriptor, productSettingsLocation, needToBeReady,
        needToBeReady2)
    {
      myDotPeekConfiguration = dotPeekConfiguration;
    }

    public override FileSystemPath GetCacheFolder()
    {
      // The base class's folder is returned as is, so caches go wherever the platform's own
      // settings place them.
      return base.GetCacheFolder();
    }
  }
}
