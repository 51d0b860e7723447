// Stand-in for the platform's framework locations: the GAC folders of the running runtime.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.Application.platforms
{
  public class FrameworkLocationInfo
  {
    private readonly PlatformManager myPlatformManager;

    public FrameworkLocationInfo([NotNull] PlatformManager platformManager) { myPlatformManager = platformManager; }

    [NotNull] public FileSystemPath GacPath() => myPlatformManager.GacPath;

    [NotNull] public FileSystemPath GacPath40() => myPlatformManager.Gac40Path;
  }
}
