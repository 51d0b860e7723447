using System.Linq;
using JetBrains.Application.Components;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The tab well (002) as the program joins it. Its window, docking, layout files and tab actions run on WPF, which Mono lacks.</summary>
  public class TabWellTests
  {
    [Fact]
    public void StartCreatesTheTabWellComponentsAndNamesThoseThatNeedWpf()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome()))
      {
        Assert.True(run.WaitFor("Shell started"), run.Output);
        Assert.Contains("Shell: created JetBrains.Standalone.Shell.ActionManagement.StandaloneShortcutManager", run.Output);
        Assert.Contains("Shell: created JetBrains.Standalone.TabWell.StdApplicationUI.Docking.ActiProLayoutSettingsManager", run.Output);
        // The program supplies the main window's rows and its branding; the branding's icon method is typed on WPF.
        Assert.Contains("Shell: created JetBrains.DotPeek.DotPeekApplicationTrait", run.Output);
        Assert.Contains("component not created: JetBrains.DotPeek.DotPeekWindowBranding (needs WPF)", run.Output);
        foreach (var component in new[] { "MainWindow.WpfTabWellMainWindowComponent", "MainWindow.FillTabWellMainWindow", "MainWindow.WpfMainWindowBranding",
                   "Docking.ActiProDockingManager", "Docking.ActiProLayoutManager", "Docking.ActiProFocusHelper", "Docking.LayoutSettingsManager", "Theming.ActiproThemeManager" })
          Assert.Contains("component not created: JetBrains.Standalone.TabWell.StdApplicationUI." + component + " (needs WPF)", run.Output);
        Assert.Contains("ToolWindowManagement.ActiProTopLevelToolWindowFrameFactory (needs WPF)", run.Output);
        Assert.Contains("ActionManagement.ShortcutsHandler (needs WPF)", run.Output);
        Assert.DoesNotContain("|E|", run.Output);
      }
    }

    [Fact]
    public void TabContextMenuGroupHoldsThePathAndDockingActions()
    {
      var catalog = new PartCatalog(new[] { typeof(PartCatalog).Assembly, typeof(CopyFullPathActionHandler).Assembly });
      var actions = new ActionManager(catalog, new ComponentContainer(Lifetime.Eternal, "Test"));
      var group = actions.Defs.GetActionDefById("TabbedWindowActionsActionGroup");
      Assert.Equal(new[] { "CloseAllGroupActionGroup", "Separator", "CopyFullPath", "OpenContainingFolder", "Separator",
          "Float", "Dock", "DockAsDocument", "AutoHide", "Separator", "NewHorizontalTabGroup", "NewVerticalTabGroup" },
        group.Children.Select(child => child.ActionId));
      // The docking actions' base class is typed on WPF and does not load here: they are known by their attributes.
      Assert.True(actions.Defs.GetActionDefById("OpenContainingFolder").IsExecutable);
      Assert.True(actions.Defs.GetActionDefById("Float").IsExecutable);
    }
  }
}
