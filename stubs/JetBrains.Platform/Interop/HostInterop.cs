// Stand-in for the platform's host start-up helpers: JIT, exception reporting and GUI host sets.
using System;
using System.IO;
using System.Runtime;
using JetBrains.Annotations;
using JetBrains.Application.Environment.HostParameters;

namespace JetBrains.Util.Interop
{
  public static class ClrHelpers
  {
    /// <summary>Records the JIT profile of start-up in the temporary folder, so that later starts compile it in the background.</summary>
    public static void EnableMultithreadedJit()
    {
      var folder = Path.Combine(Path.GetTempPath(), "JetBrains", "JitProfile");
      Directory.CreateDirectory(folder);
      ProfileOptimization.SetProfileRoot(folder);
      ProfileOptimization.StartProfile("Startup.Profile");
    }
  }
}

namespace JetBrains.Application.ExceptionReport
{
  /// <summary>The exception-reporting mode of the platform; the stand-in has no exception reporter, so it is never on.</summary>
  public static class IsModeReportExceptionsComponent
  {
    public static bool IsModeReportExceptionsCore => false;
  }
}

namespace JetBrains.UI.ExceptionReport
{
  /// <summary>Exception reporting without a shell; the stand-in reports nothing beyond the log.</summary>
  public static class ShellLessExceptionReporting
  {
    public static void CreateAndInstallWithoutContext() { }
  }
}

namespace JetBrains.UI.Application.Env
{
  public static class WindowsSimpleGuiApplicationHost
  {
    public static class Sets
    {
      [NotNull] public static readonly IJetHostMixin[] GuiInteractiveSimpleAddonSet = new IJetHostMixin[0];
    }
  }
}

namespace JetBrains.Platform.ActiproActivator
{
  /// <summary>Registers the licence of the docking and editor controls; their stand-in needs none.</summary>
  public static class ActiproActivator
  {
    public static void Advertise() { }
  }
}
