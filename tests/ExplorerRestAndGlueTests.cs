using System;
using System.Linq;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Settings;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.DotPeek.Options.Defaults;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ExplorerRestAndGlueTests
  {
    /// <summary>The Win32 resources of the program's own assembly are listed: its version information (type 16) with its
    /// languages below.</summary>
    [Fact]
    public void Win32ResourcesOfARealAssemblyAreListed()
    {
      var entries = AssemblyResourcesUtil.GetWin32Resources(new MetadataAssembly(null, FileSystemPath.Parse(ProgramRun.ExePath)));
      Assert.Contains(entries, e => e.Id == 16 && e.Directory != null && e.Directory.Entries.Length > 0);
    }
  
    /// <summary>The shortcuts set at start: the VS scheme is chosen when none is, in the settings entry that the General page
    /// reads, and a scheme chosen there is the next run's; Open from GAC gets Ctrl+Shift+O in both schemes,
    /// Go to String a key of its own in each, Find Usages Shift+F12 in VS only.</summary>
    [Fact]
    public void HardcodedOptionsChooseTheVsSchemeAndBindTheBrowsingShortcuts()
    {
      var catalog = new PartCatalog(new[] { typeof(PartCatalog).Assembly, typeof(DotPeekHardcodedOptions).Assembly });
      Func<ActionManager> start = () =>
      {
        var manager = new ActionManager(catalog, new ComponentContainer(Lifetime.Eternal, "Test"), shortcuts: new ActionShortcuts(Lifetime.Eternal, new SettingsStore(new ProductSettingsLocation())));
        new DotPeekHardcodedOptions(Lifetime.Eternal, manager, new StandaloneMouseActions(manager));
        return manager;
      };
      Action reset = () => new SettingsStore(new ProductSettingsLocation()).ResetValue((UserInterfaceSettings s) => s.ShortcutSchemeName);
      reset();
      var actions = start();
      Assert.Equal(ShortcutScheme.VS, actions.Shortcuts.CurrentScheme);
      Assert.Equal("VS", new SettingsStore(new ProductSettingsLocation()).GetValue((UserInterfaceSettings s) => s.ShortcutSchemeName));
      string[] Keys<T>() where T : IAction => actions.Shortcuts.GetShortcutsWithScopes(actions.Defs.GetActionDef<T>()).Select(p => p.First.Text).ToArray();
      Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
      Assert.Contains("Control+Alt+T", Keys<GotoStringAction>());
      Assert.Contains("Shift+F12", Keys<FindUsagesAction>());

      actions.Shortcuts.SelectShortcutScheme(ShortcutScheme.Idea);
      Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
      Assert.Contains("Control+Alt+N", Keys<GotoStringAction>());
      Assert.DoesNotContain("Shift+F12", Keys<FindUsagesAction>());
      try { Assert.Equal(ShortcutScheme.Idea, start().Shortcuts.CurrentScheme); }
      finally { reset(); }
    }
  }
}
