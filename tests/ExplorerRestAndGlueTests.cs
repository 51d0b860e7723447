using System.IO;
using System.Linq;
using JetBrains.Application.Components;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.DotPeek.Options.Defaults;
using JetBrains.DotPeek.ReSharper;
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
  
    /// <summary>The shortcuts set at start: the VS scheme is chosen when none is; Open from GAC gets Ctrl+Shift+O in both schemes,
    /// Go to String a key of its own in each, Find Usages Shift+F12 in VS only.</summary>
    [Fact]
    public void HardcodedOptionsChooseTheVsSchemeAndBindTheBrowsingShortcuts()
    {
      var actions = new ActionManager(new PartCatalog(new[] { typeof(PartCatalog).Assembly, typeof(DotPeekHardcodedOptions).Assembly }), new ComponentContainer(Lifetime.Eternal, "Test"));
      new DotPeekHardcodedOptions(Lifetime.Eternal, actions, new StandaloneMouseActions());
      Assert.Equal(ShortcutScheme.VS, actions.Shortcuts.CurrentScheme);
      string[] Keys<T>() where T : IAction => actions.Shortcuts.GetShortcutsWithScopes(actions.Defs.GetActionDef<T>()).Select(p => p.First.Text).ToArray();
      Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
      Assert.Contains("Control+Alt+T", Keys<GotoStringAction>());
      Assert.Contains("Shift+F12", Keys<FindUsagesAction>());

      actions.Shortcuts.SelectShortcutScheme(ShortcutScheme.Idea);
      Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
      Assert.Contains("Control+Alt+N", Keys<GotoStringAction>());
      Assert.DoesNotContain("Shift+F12", Keys<FindUsagesAction>());
    }
  }
}
