/*
 * Build-time definitions for the TabWell standalone launcher. The assembly attribute registers
 * both static classes as compile-time constant definers and lowers the unused-assemblies check to
 * a warning. LauncherTabWellCompileTimeConstants names the launcher entry point by strings. The
 * build step then uses that name to emit a GUI launcher host artifact for the TabWell subplatform
 * when that subplatform is built from sources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Install;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Application.BuildScript.Utils;
using JetBrains.Build;
using JetBrains.Build.Serialization;
using JetBrains.Metadata.Utils;
using JetBrains.Standalone.TabWell.BuildScript.Compile;
using JetBrains.Util;

[assembly: CompileTimeConstantsDefiner(typeof (LauncherTabWellCompileTimeConstants), typeof (StandaloneLocalInstaller_CompileTime)),
           SetBuildScriptOptions(AssembliesUnusedCheckLevel = AssembliesUnusedCheckLevel.Warning)]

namespace JetBrains.Standalone.TabWell.BuildScript.Compile
{
    public static class LauncherTabWellCompileTimeConstants
    {
        /// <summary>
        /// Type, method and assembly are given as plain strings.
        /// LauncherTabWell.ValidateCompileTimeConstants compares this value with one derived from
        /// the real Main method and logs an assertion if they differ.
        /// </summary>
        [NotNull]
        public static readonly AssemblyQualifiedTypeMemberName MainMethod = new AssemblyQualifiedTypeMemberName(
            "JetBrains.Standalone.TabWell.Shell.Host.LauncherTabWell", "Main", "JetBrains.Platform.Standalone.TabWell");

        [NotNull, Obsolete("Use MainMethod.")]
        public static readonly AssemblyQualifiedTypeMemberName MainMethodScattered = MainMethod;
    }

    public static class StandaloneLocalInstaller_CompileTime
    {
        /// <summary>
        /// Yields one artifact when a SubplatformOnSources named Platform\Standalone\TabWell is
        /// present, and nothing otherwise. The product version comes from WaveInfo.Current, the
        /// icon is the system shield, and the naming scheme prefixes the GUI launcher names with
        /// Scattered.
        /// </summary>
        [BuildStep]
        public static IEnumerable<StandaloneLauncherHostInPackageArtifact> CreateDefaultTabWellGuiHostsScattered(
          AllAssembliesOnEverything allass)
        {
            var snameTabWell = new SubplatformName((RelativePath)@"Platform\Standalone\TabWell");
            var sub = allass.Subplatforms.OfType<SubplatformOnSources>().Where(s => s.Name == snameTabWell).FirstOrDefault();
            if (sub != null)
            {
                var product = new ProductNameAndVersionArtifact(
                  "ExampleVendor",
                  "ExampleVendor, Ltd",
                  "DotTabWell",
                  WaveInfo.Current.AsVersionSemantic());
                yield return
                  new StandaloneLauncherHostInPackageArtifact(
                    sub.Name,
                    ZonePart.FromType<IStandaloneTabWellUIZone>(),
                    LauncherSubsystem.Windows,
                    product,
                    ByteArrayIcon.FromIcon(SystemIcons.Shield),
                    LauncherTabWellCompileTimeConstants.MainMethodScattered, false, null, null, null, null, null,
                    WrappedNamingScheme.PrefixWith(GuiLauncherNamingScheme.Instance, "Scattered"));
            }
        }
    }
}
