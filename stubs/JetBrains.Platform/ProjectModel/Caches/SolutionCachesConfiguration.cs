// Stand-in for the platform's configuration of a solution's caches: the folder they are kept in.
using JetBrains.Annotations;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.Settings.Storages;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Caches
{
  public class SolutionCachesConfiguration
  {
    private readonly ISolution mySolution;
    private readonly ProductSettingsLocation myProductSettingsLocation;

    /// <summary>
    /// Only the solution and the settings location are kept, and the settings store and the other
    /// arguments are ignored, so the cache folder never follows the platform's setting for where
    /// solution caches are stored.
    /// </summary>
    public SolutionCachesConfiguration([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore, [NotNull] ISolution solution,
      [NotNull] IApplicationDescriptor applicationDescriptor, [NotNull] ProductSettingsLocation productSettingsLocation,
      [NotNull] SolutionSettingsStoragePersonal needToBeReady, [NotNull] SolutionSettingsStorageShared needToBeReady2)
    {
      mySolution = solution;
      myProductSettingsLocation = productSettingsLocation;
    }

    /// <summary>&lt;non-roaming settings&gt;/SolutionCaches/&lt;solution name&gt;.</summary>
    [NotNull]
    public virtual FileSystemPath GetCacheFolder()
      => myProductSettingsLocation.GetUserSettingsNonRoamingDir().Combine("SolutionCaches").Combine(mySolution.Name);
  }
}
