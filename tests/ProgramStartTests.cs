using System.IO;
using System.Threading;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ProgramStartTests
  {
    /// <summary>
    /// One start, its log checked once: the host composes the program's shell and solution components (the tab well's, the
    /// platform glue, the settings layers, recent files, statistics, licence), names those that need WPF, leaves the
    /// integration-tests server's zone off without its switch, and keeps running.
    /// </summary>
    [Fact]
    public void StartComposesTheShellAndTheSolutionAndKeepsRunning()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome()))
      {
        Assert.True(run.WaitFor("Solution opened: "), run.Output);
        foreach (var component in new[] { "DotPeek.DotPeekShellStartup", "DotPeek.DotPeekConfiguration", "Standalone.Shell.ActionManagement.StandaloneShortcutManager",
                   "Standalone.TabWell.StdApplicationUI.Docking.ActiProLayoutSettingsManager", "DotPeek.DotPeekApplicationTrait",
                   "DotPeek.Hacks.DotPeekInitActionSystemAdapter", "DotPeek.Hacks.NavigateBackwardIconProvider", "DotPeek.ReSharper.DotPeekSearchDomainContext",
                   "DotPeek.ReSharper.DotPeekActionsAsyncAvailability", "DotPeek.ReSharper.DotPeekNetPlatformsProvider",
                   "DotPeek.ReSharper.DotPeekMiscFilesProjectPsiSourceFilePropertiesProvider", "DotPeek.Initialization.DotPeekSolutionManager",
                   "DotPeek.Settings.DotPeekDefaultSettings+VsIcons", "DotPeek.Statistics.DotPeekStatisticsActivator", "DotPeek.DotPeekPreviewSupportProvider",
                   "DotPeekL.DotPeekLicensedEntity" })
          Assert.Contains("Shell: created JetBrains." + component, run.Output);
        foreach (var component in new[] { "Hacks.DotPeekPsiModules", "Hacks.DotPeekDeclaredElementBinderService", "Hacks.AssembliesDump", "Hacks.DummySolutionAnalysisIndicator",
                   "ReSharper.DotPeekCaches", "ReSharper.DotPeekCachesConfiguration", "ReSharper.DotPeekPsiConfiguration", "RecentFiles.DotPeekRecentFilesTracker" })
          Assert.Contains("Solution: created JetBrains.DotPeek." + component, run.Output);
        // The program supplies the main window's rows and its branding; the branding's icon method is typed on WPF.
        foreach (var component in new[] { "DotPeek.DotPeekWindowBranding", "Standalone.TabWell.StdApplicationUI.MainWindow.WpfTabWellMainWindowComponent",
                   "Standalone.TabWell.StdApplicationUI.MainWindow.FillTabWellMainWindow", "Standalone.TabWell.StdApplicationUI.MainWindow.WpfMainWindowBranding",
                   "Standalone.TabWell.StdApplicationUI.Docking.ActiProDockingManager", "Standalone.TabWell.StdApplicationUI.Docking.ActiProLayoutManager",
                   "Standalone.TabWell.StdApplicationUI.Docking.ActiProFocusHelper",
                   "Standalone.TabWell.StdApplicationUI.Docking.LayoutSettingsManager", "Standalone.TabWell.StdApplicationUI.Theming.ActiproThemeManager" })
          Assert.Contains("component not created: JetBrains." + component + " (needs WPF)", run.Output);
        Assert.Contains("ToolWindowManagement.ActiProTopLevelToolWindowFrameFactory (needs WPF)", run.Output);
        Assert.Contains("ActionManagement.ShortcutsHandler (needs WPF)", run.Output);
        Assert.Contains("Zone IInTestServerZone is not active", run.Output);
        Assert.DoesNotContain("Integration tests server", run.Output);
        Assert.DoesNotContain("UiaContext", run.Output);
        Assert.DoesNotContain("|E|", run.Output);
        Thread.Sleep(1000);
        Assert.False(run.HasExited, run.Output);
      }
    }

    /// <summary>
    /// `/solution=` names a folder, whose solution file is written and opened, or a solution file, opened as it is; a folder that is
    /// missing gives the default solution, written in the settings folder.
    /// </summary>
    [Fact]
    public void SolutionArgumentOpensTheFoldersSolutionOrTheFileElseTheDefault()
    {
      foreach (var (argument, solution, text) in new[] { ("Work", "Work/Work.dotPeek.sln", "Format Version 11.00"), ("Mine.sln", "Mine.sln", "mine"), ("NoSuchFolder", null, "Format Version 11.00") })
      {
        var home = ProgramRun.NewHome();
        Directory.CreateDirectory(Path.Combine(home, "Work"));
        File.WriteAllText(Path.Combine(home, "Mine.sln"), "mine");
        using (var run = new ProgramRun(home, "/solution=" + argument))
        {
          var path = solution == null ? Path.Combine(run.SettingsFolder, "Default.sln") : Path.Combine(home, solution);
          Assert.True(run.WaitFor("Solution opened: " + path), run.Output);
          Assert.Contains(text, File.ReadAllText(path));
        }
      }
    }
  }
}
