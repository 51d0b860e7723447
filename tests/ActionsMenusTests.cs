using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Providers;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The program's menus as the action manager builds them at start, and the actions they hold.</summary>
  [Collection("In-process host")]
  public class ActionsMenusTests
  {
    [Fact]
    public void SaveAsFollowsOpenContainingFolderInTheTabMenuAndShowsOnlyForAFile()
    {
      List<Type> tabMenu = null, toolbar = null, inserted = null;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var defs = shell.GetComponent<IActionManager>().Defs;
        tabMenu = defs.GetActionDef<TabbedWindowActionsActionGroup>().Children.Select(c => c.ActionType).ToList();
        toolbar = defs.GetActionDef<ToolbarActionGroup>().Children.Select(c => c.ActionType).ToList();
        inserted = defs.GetActionDef<InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup>().Children.Select(c => c.ActionType).ToList();
      });
      Assert.Contains(typeof(OpenContainingFolderActionHandler), tabMenu);
      // Save As (in the inserting group, whose items show in place) and Delete Decompiled File both stand right after the anchor.
      var anchor = tabMenu.IndexOf(typeof(OpenContainingFolderActionHandler));
      Assert.Contains(typeof(InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup), tabMenu.Skip(anchor + 1).Take(2));
      Assert.Contains(typeof(JetBrains.DotPeek.Actions.Internal.DeleteDecompiledFileActionHandler), tabMenu.Skip(anchor + 1).Take(2));
      Assert.Equal(new[] { typeof(SaveDocumentAsActionHandler) }, inserted);
      Assert.Equal(new[]
      {
        typeof(DotPeekNavigateBackwardAction), typeof(DotPeekNavigateForwardAction), typeof(Separator), typeof(ShowCompilerGeneratedCodeActionHandler),
        typeof(ShowMetadataTokenValuesActionHandler), typeof(SwitchSymbolServerActionHandler), typeof(Separator),
        typeof(JetBrains.DotPeek.Actions.Internal.ShowIlCodeInCommentsActionHandler)
      }, toolbar);

      var saveAs = new SaveDocumentAsActionHandler();
      var presentation = new ActionPresentation();
      Assert.False(saveAs.Update(new ShellActionsTests.DocumentTab(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cs")), presentation, () => false));
      Assert.False(presentation.Visible);
      var file = Path.GetTempFileName();
      try { Assert.True(saveAs.Update(new ShellActionsTests.DocumentTab(file), presentation, () => false)); }
      finally { File.Delete(file); }
    }

    [Fact]
    public void MainMenuBuiltAtStartHoldsTheProgramsMenusTheInternalOneBeforeHelp()
    {
      List<Type> menu = null, file = null, editorMenu = null;
      string mainMenuId = null;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var defs = shell.GetComponent<IActionManager>().Defs;
        mainMenuId = shell.GetComponent<DotPeekApplicationTrait>().MainMenuActionID;
        menu = defs.GetActionDef<DotPeekMainMenuActionGroup>().Children.Select(c => c.ActionType).ToList();
        file = defs.GetActionDef<DotPeekFileActionGroup>().Children.Select(c => c.ActionType).ToList();
        editorMenu = defs.GetActionDef<SyntaxEditorContextMenuActionGroup>().Children.Select(c => c.ActionType).ToList();
      });
      Assert.Equal("DotPeekMainMenuActionGroup", mainMenuId);
      Assert.Equal(new[]
      {
        typeof(DotPeekFileActionGroup), typeof(DotPeekViewActionGroup), typeof(DotPeekNavigateActionGroup), typeof(DotPeekInspectActionGroup),
        typeof(DotPeekToolsActionGroup), typeof(DotPeekWindowsActionGroup), typeof(JetBrains.DotPeek.Actions.Internal.DotPeekInternalActionGroup),
        typeof(DotPeekHelpActionGroup)
      }, menu);
      Assert.Equal(typeof(ApplicationExitActionHandler), file.Last());
      Assert.Equal(new[] { typeof(DotPeekEditorContextMenuActionGroup) }, editorMenu);
    }

    /// <summary>Go to Action offers the items of the program's menus whose text holds the words typed, and no action of no menu.</summary>
    [Fact]
    public void GotoActionMatchesTheMenusActionsByName()
    {
      List<string> exit = null, symbolServer = null, introduction = null;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var provider = shell.GetComponent<GotoActionProvider>();
        exit = provider.FindMatches("exit").Select(m => m.Key.ActionId + ": " + m.Value).ToList();
        symbolServer = provider.FindMatches("symbol server").Select(m => m.Key.ActionId).ToList();
        introduction = provider.FindMatches("introduction").Select(m => m.Key.ActionId).ToList();
      });
      Assert.Equal(new[] { "ApplicationExit: Exit" }, exit);
      Assert.Equal(new[] { "SwitchSymbolServer", "ResetSymbolServerFirstStartSetting" }, symbolServer);
      Assert.Empty(introduction);
    }
  }
}
