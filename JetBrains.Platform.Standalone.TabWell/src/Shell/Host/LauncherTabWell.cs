/*
 * Entry point and engine setup for the TabWell GUI application on Windows. Main receives the
 * splash screen window handle as an integer, and RunApplication turns it into a pointer. It builds
 * an engine from the common Windows set, the simple GUI add-on set and the Actipro add-on set, and
 * sets it to read build-time data from the executable's resources. It then runs the engine and
 * maps the outcome to an exit code. A build step checks that the string-defined compile-time
 * MainMethod still matches this Main.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.Environment;
using JetBrains.Application.Environment.HostParameters;
using static JetBrains.Application.Environment.JetHostItems;
using JetBrains.Application.ExceptionReport;
using JetBrains.Build;
using JetBrains.Build.Serialization;
using JetBrains.Interop.WinApi;
using JetBrains.Standalone.TabWell.BuildScript.Compile;
using JetBrains.UI.Application.Env;
using JetBrains.UI.ExceptionReport;
using JetBrains.Util;
using JetBrains.Util.Interop;

namespace JetBrains.Standalone.TabWell.Shell.Host
{
    public static class WindowsStandaloneTabWellApplicationHost
    {
        [NotNull, Pure]
        public static Engine OnWindowsInteractiveTabWellGuiEngine([NotNull] this Empty input)
        {
            if (input == null) 
                throw new ArgumentNullException("input");
            return new Engine(
              input.Items
                .Concat(WindowsApplicationHost.Sets.WindowsApplicationCommonSet)
                .Concat(WindowsSimpleGuiApplicationHost.Sets.GuiInteractiveSimpleAddonSet)
                .Concat(Sets.GuiInteractiveActiProAddonSet));
            
        }

        public static class Sets
        {
          /// <summary>
          /// Holds the single ActiproControlsHostMixin, which advertises the Actipro license during
          /// host initialization.
          /// </summary>
          public static readonly JetBrains.Application.Environment.HostParameters.IJetHostMixin[] GuiInteractiveActiProAddonSet =
            {
              new ActiproControlsHostMixin(),
            };
        }
    }

    public static class LauncherTabWell
    {
        [NotNull]
        public static readonly AssemblyQualifiedTypeMemberName MainMethod
            = new AssemblyQualifiedTypeMemberName((Expression<Func<object>>) (() => Main(0uL)));

        [NotNull, Obsolete("Use MainMethod.")]
        public static readonly AssemblyQualifiedTypeMemberName MainMethodScattered
            = MainMethod;

        [PublicAPI]
        public static unsafe int Main(ulong hwndSplashScreen)
        {
            // unchecked lets the 64-bit handle value become a pointer without overflow checks; a
            // zero value gives a null pointer.
            return RunApplication(unchecked((void*) hwndSplashScreen));
        }

        [PublicAPI, Obsolete("Use Main.")]
        public static int MainScattered(ulong hwndSplashScreen)
        {
            return Main(hwndSplashScreen);
        }

        public unsafe static int RunApplication([CanBeNull] void* hwndSplashScreen)
        {
            ClrHelpers.EnableMultithreadedJit();

            // Runs before the engine is created, and only when IsModeReportExceptionsCore is set.
            if (IsModeReportExceptionsComponent.IsModeReportExceptionsCore)
            {
                ShellLessExceptionReporting.CreateAndInstallWithoutContext();
            }


            var engine = JetHost.New.OnWindowsInteractiveTabWellGuiEngine()
              .OnBuildTimeSerializedDataInExeResourcesOnScatteredPackages()
              .WithExternalSplashScreen(hwndSplashScreen);

            


            var execution = engine.CreateAndRun();

            // A run with errors gives 0x80004005 (E_FAIL as an HRESULT); otherwise the result is
            // 0.
            return execution.IsWithErrors() ? unchecked((int) 0x80004005) : 0;
        }

        [BuildStep]
        public static IEnumerable<StandaloneLauncherHostArtifact> ValidateCompileTimeConstants(ILogger logger)
        {
            // The expression-derived name is compared after AsBareAssemblyName. A mismatch is only
            // logged, and the step yields no artifacts.
            if (!LauncherTabWellCompileTimeConstants.MainMethod.Equals(MainMethod.AsBareAssemblyName()))
            {
                logger.LogAssertion(
                  "Invalid TabWell MainMethod compile-time constant: {0} ≠ {1}.",
                  LauncherTabWellCompileTimeConstants.MainMethod, MainMethod.AsBareAssemblyName());
            }
            yield break;
        }
    }
}
