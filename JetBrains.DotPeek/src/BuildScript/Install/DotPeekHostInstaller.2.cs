/*
 * Build step that produces the GUI launcher artifact for the DotPeek subplatform. DotPeekLauncher
 * finds that subplatform among the source assemblies and reads the product icon and two splash
 * images from its Clipart folder. It passes them to Artifact, which checks them and adds the
 * environment zone, GUI launcher subsystem, product name and version, main method and marketing
 * version.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Install;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Build;
using JetBrains.DotPeekCommon.BuildScript;
using JetBrains.Standalone.TabWell.BuildScript;
using JetBrains.Standalone.TabWell.BuildScript.Compile;
using JetBrains.Util;
using JetBrains.Util.dataStructures;

namespace JetBrains.DotPeek.BuildScript.Install
{
  public static class DotPeekHostInstaller
  {
    [BuildStep]
    public static IEnumerable<StandaloneLauncherHostInPackageArtifact> DotPeekLauncher(AllAssembliesOnSources allassSrc)
    {
      // SingleOrDefault gives null when no subplatform has this name, and it throws when more than
      // one does. With none found, the step yields no artifact at all.
      SubplatformOnSources subplatformOnSources = allassSrc.Subplatforms.Where(s => s.Name == DotPeekSubplatformName.Name).SingleOrDefault();
      if (subplatformOnSources != null)
      {
        // Paths are built as product home / subplatform relative path / Clipart. For example, a
        // relative path X gives home/X/Clipart/ProductIcon.ico.
        FileSystemPath clipartDir = allassSrc.ProductHomeDir / subplatformOnSources.Name.RelativePath / "Clipart";
        FileSystemPath iconPath = clipartDir / "ProductIcon.ico";
        var icon = new ByteArrayIcon(iconPath.ReadAllBytes());
        
        FileSystemPath splashPath = clipartDir / "ProductSplash.png";
        var splashScreen = splashPath.ReadStream(sin => new ChunkedMemoryStream(sin));

        // The high-DPI splash is read the same way as the normal one, and the artifact receives
        // both streams.
        FileSystemPath splashHighDpiPath = clipartDir / "ProductSplashHighDpi.png";
        var splashScreenHighDpi = splashHighDpiPath.ReadStream(sin => new ChunkedMemoryStream(sin));
       
        yield return Artifact(icon, splashScreen, splashScreenHighDpi);
      }
    }

    public static StandaloneLauncherHostInPackageArtifact Artifact([NotNull] ByteArrayIcon icon,
      [NotNull] ChunkedMemoryStream splashScreen,
      [NotNull] ChunkedMemoryStream splashScreenHighDpi)
    {
      // Explicit checks back the NotNull annotations at run time, because Artifact is public and
      // can be called from outside this build step.
      if (icon == null) throw new System.ArgumentNullException("icon");
      if (splashScreen == null) throw new System.ArgumentNullException("splashScreen");
      if (splashScreenHighDpi == null) throw new System.ArgumentNullException("splashScreenHighDpi");

      return new StandaloneLauncherHostInPackageArtifact(DotPeekSubplatformName.Name,
                                                         ZonePart.FromType<IDotPeekEnvironmentZone>(null),
                                                         LauncherSubsystem.Gui,
                                                         new ProductNameAndVersionArtifact(@"ExampleVendor", @"ExampleVendor, Inc", @"dotPeek", GlobalDefines.SemanticVersion),
                                                         icon, LauncherTabWellCompileTimeConstants.MainMethod, true, splashScreen, splashScreenHighDpi, GlobalDefines.FullMarketingVersionString);
    }
  }
}
