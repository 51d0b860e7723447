/*
 * Build step that produces the launcher host package artifact. DotPeekLauncher finds the one
 * subplatform with the matching name and reads the icon and the normal and high DPI splash images
 * from its Clipart folder. It passes them to Artifact, which checks them and assembles the
 * artifact together with the zone, subsystem, version and main method settings. When the
 * subplatform is absent, the step yields nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Install;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Build;
using JetBrains.DotPeekCommon.BuildScript;
using JetBrains.Standalone.TabWell.BuildScript.Compile;
using JetBrains.Util;
using JetBrains.Util.dataStructures;

namespace JetBrains.DotPeek.BuildScript.Install
{
  public static class DotPeekHostInstaller
  {
    /// <summary>Artifact for installer launcher.</summary>
    [BuildStep]
    public static IEnumerable<StandaloneLauncherHostInPackageArtifact> DotPeekLauncher(AllAssembliesOnSources allassSrc)
    {
      // SingleOrDefault gives null when no subplatform has the name, but it throws if more than
      // one does.
      SubplatformOnSources onSources = allassSrc.Subplatforms.Where(s => s.Name == DotPeekSubplatformName.Name).SingleOrDefault();
      if (onSources == null)
        yield break;
      // The folder is the product home directory plus the subplatform's relative path plus
      // Clipart, and all three image files below must be found there.
      FileSystemPath sourcesDirectory = allassSrc.ProductHomeDir / onSources.Name.RelativePath / "Clipart";
      FileSystemPath iconFile = sourcesDirectory / "ProductIcon.ico";
      ByteArrayIcon icon = new ByteArrayIcon(iconFile.ReadAllBytes());
      FileSystemPath splashScreenNormalDpiFile = sourcesDirectory / "ProductSplash.png";
      ChunkedMemoryStream splashScreen = splashScreenNormalDpiFile.ReadStream(sin => new ChunkedMemoryStream(sin));
      FileSystemPath splashScreenHighDpiFile = sourcesDirectory / "ProductSplashHighDpi.png";
      ChunkedMemoryStream splashScreenHighDpi = splashScreenHighDpiFile.ReadStream(sin => new ChunkedMemoryStream(sin));
      StandaloneLauncherHostInPackageArtifact created = DotPeekHostInstaller.Artifact(icon, splashScreen, splashScreenHighDpi);
      yield return created;
    }

    /// <summary>Builds artifacts for installer launcher.</summary>
    public static StandaloneLauncherHostInPackageArtifact Artifact(
      [NotNull] ByteArrayIcon icon,
      [NotNull] ChunkedMemoryStream splashScreen,
      [NotNull] ChunkedMemoryStream splashScreenHighDpi)
    {
      // These checks back the NotNull annotations, because the method is public and can also be
      // called outside the build step.
      if (icon == null)
        throw new ArgumentNullException(nameof (icon));
      if (splashScreen == null)
        throw new ArgumentNullException(nameof (splashScreen));
      if (splashScreenHighDpi == null)
        throw new ArgumentNullException(nameof (splashScreenHighDpi));
      // Both the semantic version and the full marketing version string come from GlobalDefines,
      // and the entry point comes from the launcher compile-time constants.
      return new StandaloneLauncherHostInPackageArtifact(DotPeekSubplatformName.Name, ZonePart.FromType<IDotPeekEnvironmentZone>(), LauncherSubsystem.Gui, new ProductNameAndVersionArtifact("Contoso", "Contoso Ltd", "dotPeek", GlobalDefines.SemanticVersion), icon, LauncherTabWellCompileTimeConstants.MainMethod, true, splashScreen, splashScreenHighDpi, GlobalDefines.FullMarketingVersionString);
    }
  }
}
