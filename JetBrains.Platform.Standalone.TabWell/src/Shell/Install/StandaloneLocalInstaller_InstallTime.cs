/*
 * A build step that turns the product name and version into one Windows GUI launcher host artifact
 * for the TabWell UI zone. It uses the shield system icon and LauncherTabWell.MainMethod as the
 * entry point.
 */
using System.Drawing;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Install;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Utils;
using JetBrains.Build;
using JetBrains.Metadata.Utils;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.Util;

// ReSharper disable once CheckNamespace
namespace JetBrains.Standalone.TabWell.Shell.Install
{
    public static class StandaloneLocalInstaller_InstallTime
    {
    [BuildStep]
    public static StandaloneLauncherHostArtifact CreateDefaultTabWellGuiHosts([NotNull] ProductNameAndVersionArtifact product)
    {
      // Refers to Main through the LauncherTabWell type itself, not through the string constant
      // used in the compile-time script.
      return new StandaloneLauncherHostArtifact(ZonePart.FromType<IStandaloneTabWellUIZone>(),
                                   LauncherSubsystem.Windows, product, ByteArrayIcon.FromIcon(SystemIcons.Shield),
                                   LauncherTabWell.MainMethod, false);
    }
  }
}
