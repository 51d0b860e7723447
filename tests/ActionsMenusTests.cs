/*
 * Checks how the action manager has laid out the program's main menu, File menu, editor context
 * menu, toolbar and text control groups, and which actions Go to Action finds for typed words.
 * Each test reads the shell's components inside a callback passed to ShellActionsTests.OnMainLoop,
 * copies what it reads into locals, and asserts on those locals only after that call returns. The
 * Collection attribute places the class in xUnit's "In-process host" collection, whose tests xUnit
 * runs one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Providers;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The program's menus as the action manager builds them at start, and the actions they hold.</summary>
  [Collection("In-process host")]
  public class ActionsMenusTests
  {
    /// <summary>
    /// Assert.Equal compares lists in order, so the internal group must sit between Windows and
    /// Help, and each toolbar separator counts as an item of type Separator.
    /// </summary>
    [Fact]
    public void MenusBuiltAtStartHoldTheProgramsMenusTheInternalOneBeforeHelp()
    {
      List<Type> menu = null, file = null, editorMenu = null, toolbar = null;
      string[] outlining = null, textControlMenu = null;
      // Starts true so that the final Assert.False fails if the callback never ran; the null lists
      // fail their assertions for the same reason.
      var gotoLine = true;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var actions = shell.GetComponent<IActionManager>();
        var defs = actions.Defs;
        // Each child of a group's def is mapped to its ActionType, in the order the manager built
        // them.
        menu = defs.GetActionDef<DotPeekMainMenuActionGroup>().Children.Select(c => c.ActionType).ToList();
        file = defs.GetActionDef<DotPeekFileActionGroup>().Children.Select(c => c.ActionType).ToList();
        editorMenu = defs.GetActionDef<SyntaxEditorContextMenuActionGroup>().Children.Select(c => c.ActionType).ToList();
        toolbar = defs.GetActionDef<ToolbarActionGroup>().Children.Select(c => c.ActionType).ToList();
        // These two groups are looked up by string id, and their children are compared by id
        // rather than by type.
        outlining = defs.GetActionDefById("OutliningActionGroup").Children.Select(d => d.ActionId).ToArray();
        textControlMenu = defs.GetActionDefById("ContextMenuTextControlActionsActionGroup").Children.Select(d => d.ActionId).ToArray();
        gotoLine = actions.ExecuteActionIfAvailable("GotoLine");
      });
      Assert.Equal(new[]
      {
        typeof(DotPeekFileActionGroup), typeof(DotPeekViewActionGroup), typeof(DotPeekNavigateActionGroup), typeof(DotPeekInspectActionGroup),
        typeof(DotPeekToolsActionGroup), typeof(DotPeekWindowsActionGroup), typeof(JetBrains.DotPeek.Actions.Internal.DotPeekInternalActionGroup),
        typeof(DotPeekHelpActionGroup)
      }, menu);
      // Only the last item of File is checked, so Exit must end that menu whatever comes before
      // it.
      Assert.Equal(typeof(ApplicationExitActionHandler), file.Last());
      Assert.Equal(new[] { typeof(DotPeekEditorContextMenuActionGroup) }, editorMenu);
      Assert.Equal(new[]
      {
        typeof(DotPeekNavigateBackwardAction), typeof(DotPeekNavigateForwardAction), typeof(Separator), typeof(ShowCompilerGeneratedCodeActionHandler),
        typeof(ShowMetadataTokenValuesActionHandler), typeof(SwitchSymbolServerActionHandler), typeof(Separator),
        typeof(JetBrains.DotPeek.Actions.Internal.ShowIlCodeInCommentsActionHandler)
      }, toolbar);
      // The text control's groups (its outlining handlers don't load here: their routed commands are WPF's); without a
      // text control in the context Go to Line refuses.
      Assert.Equal(new[] { "CollapseToDefinitions", "ToggleOutliningExpansion", "ToggleAllOutlining", "StopOutlining", "StopHidingCurrent", "StartAutomaticOutlining" }, outlining);
      Assert.Equal(new[] { "TextControl.Cut", "TextControl.Copy", "TextControl.Paste", "TextControl.Delete" }, textControlMenu);
      Assert.False(gotoLine);
    }

    /// <summary>Go to Action offers the items of the program's menus whose text holds the words typed, and no action of no menu.</summary>
    [Fact]
    public void GotoActionMatchesTheMenusActionsByName()
    {
      // Left null so that the assertions fail if the callback never ran.
      List<string> exit = null, symbolServer = null, introduction = null;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var provider = shell.GetComponent<GotoActionProvider>();
        // Each match's key gives the action id and its value the item's text, so a match reads
        // "ApplicationExit: Exit".
        exit = provider.FindMatches("exit").Select(m => m.Key.ActionId + ": " + m.Value).ToList();
        symbolServer = provider.FindMatches("symbol server").Select(m => m.Key.ActionId).ToList();
        introduction = provider.FindMatches("introduction").Select(m => m.Key.ActionId).ToList();
      });
      Assert.Equal(new[] { "ApplicationExit: Exit" }, exit);
      // Both ids must match the two words, in this order; an extra match or a swapped order fails.
      Assert.Equal(new[] { "SwitchSymbolServer", "ResetSymbolServerFirstStartSetting" }, symbolServer);
      Assert.Empty(introduction);
    }
  }
}
