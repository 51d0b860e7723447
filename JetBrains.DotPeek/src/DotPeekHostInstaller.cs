/*
 * Defines two build steps that describe how the dotPeek launcher is packaged: a standalone
 * launcher host artifact, and a single-exe artifact that wraps a separate instance of the same
 * description. Both come from Artifact, so any change there affects both outputs.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.BuildScript.Install;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Install.Shell;
using JetBrains.Application.ErrorUI;
using JetBrains.Annotations;
using JetBrains.Build;
using JetBrains.ProjectModel.PlatformSupport;
using JetBrains.ReSharper.ExternalSources;
using JetBrains.DotPeek.About;
using JetBrains.DotPeek.Compatibility;
using JetBrains.DotPeek.Host;
using JetBrains.DotPeek.Host.Zones;
using JetBrains.DotPeekCommon;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.TabWell.Features.Host;
using JetBrains.Util;
using JetBrains.Application.BuildScript.Application.Zones;


namespace JetBrains.DotPeek
{
  public static class DotPeekHostInstaller
  {
    [BuildStep]
    public static StandaloneLauncherHostArtifact DotPeekLauncher()
    {
      return Artifact();
    }

    [BuildStep]
    public static SingleExeStandaloneLauncherHostArtifact DotPeekLauncherSingleExe()
    {
      return new SingleExeStandaloneLauncherHostArtifact(Artifact());
    }

      private static StandaloneLauncherHostArtifact Artifact()
      {
          // Arguments are positional: the environment zone, the default launcher subsystem, the
          // product names, the icon, the TabWell main method and the logo. The version appears
          // twice, as JetSemanticVersion 1.4.3 and as the string 1.4.3, so keep the two equal.
          // Null is passed for the extra icons and the file associations.
          return new StandaloneLauncherHostArtifact(
              ZonePart.FromType<IDotPeekEnvironmentZone>()
              , default(LauncherSubsystem)
              , "ExampleVendor", "dotPeek"
              , new JetSemanticVersion(1, 4, 3)
              , DotPeekProductResources.ProductIcon
              , LauncherTabWell.MainMethod
              , true
              , DotPeekProductResources.ProductLogo
              , "1.4.3"
              , (IEnumerable<ByteArrayIcon>)null
              , (IEnumerable<FileAssociationEntry>)null
              , new Version(3, 5)
              );

      }
  }
}
