/*
 * Declares a build step that yields exactly one single-exe standalone launcher artifact. It is
 * built from the product icon, the normal logo and the high-DPI logo resources, handed to a helper
 * class of the same name in another namespace.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Build;
using JetBrains.DotPeekCommon.src;
using JetBrains.Util;
using JetBrains.Util.dataStructures;

namespace JetBrains.DotPeek.Install
{
  public static class DotPeekHostInstaller
  {
    [BuildStep]
    public static IEnumerable<SingleExeStandaloneLauncherHostArtifact>
      DotPeekLauncherSingleExePack()
    {
      // The fully qualified name is needed because this class is also called DotPeekHostInstaller,
      // so the short name would resolve to this class rather than the helper.
      yield return
        new SingleExeStandaloneLauncherHostArtifact(
          JetBrains.DotPeek.BuildScript.Install.DotPeekHostInstaller.Artifact(
            new ByteArrayIcon(DotPeekProductResources.ProductIcon),
            ChunkedMemoryStream.CreateOnUserBuffersGuaranteedImmutable(DotPeekProductResources.ProductLogo),
            ChunkedMemoryStream.CreateOnUserBuffersGuaranteedImmutable(
              DotPeekProductResources.ProductLogoHighDpi)));
    }
  }
}
