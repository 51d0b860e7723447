/*
 * Adjusts the shell's keyboard and mouse bindings once, when the component is constructed. The
 * constructor selects the VS scheme if no scheme is selected yet and strips all shortcuts from a
 * fixed list of actions. It then binds fixed key strings to actions, either in both the VS and
 * Idea schemes or in one scheme only. Finally it registers two extra mouse buttons for backward
 * and forward navigation. Every helper ends in the overload that parses the key string and adds it
 * to the action manager's shortcuts.
 */
using JetBrains.Annotations;
using JetBrains.Application.Help;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.Shortcuts.ShortcutManager;
using JetBrains.Application.UI.ActionsRevised.Loader;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.PropertiesWindow;
using JetBrains.Application.UI.TreeBrowser;
using JetBrains.Diagnostics;
using JetBrains.DotPeek.Actions;
using JetBrains.Lifetimes;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.ReSharper.Feature.Services.ParameterInfo;
using JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct;
using JetBrains.ReSharper.Features.Inspections.ReferencesHierarchy;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration;
using JetBrains.ReSharper.Features.Navigation.Features.GoToImplementation;
using JetBrains.Standalone.Shell.Wpf.ActionManagement;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Hacks
{
  [ShellComponent]
  internal class DotPeekHardcodedShortcuts
  {
    [NotNull] private readonly IActionManager myActionManager;

    /// <summary>
    /// Ids whose shortcuts are removed from both schemes; an id that cannot be found only produces
    /// a warning.
    /// </summary>
    private readonly string[] myActionIdsToDelete = new[]
    {
      "ForceCompleteItem", "GotoRecentEdits", "GotoLastEditLocation", "ShowTodoExplorer", "GotoNextHighlight",
      "GotoPrevHighlight"
    };

    public DotPeekHardcodedShortcuts(Lifetime lifetime, [NotNull] IActionManager actionManager,
      StandaloneMouseActions mouseActions)
    {
      myActionManager = actionManager;
      var actionShortcuts = myActionManager.Shortcuts;

      // Only fills in a missing selection; the removals and bindings below name their schemes
      // explicitly.
      if (actionShortcuts.ShortcutSchemeIsNotSelected())
        actionShortcuts.SelectShortcutScheme(ShortcutScheme.VS);

      // Removal runs first; none of these ids is bound again later in the constructor.
      foreach (var actionId in myActionIdsToDelete)
        RemoveAction(actionId);

      BindShortcutToBothSchemes<ContextHelpActionHandler>("F1", ShortcutScope.Global);
      BindShortcutToBothSchemes<ShowAssemblyExplorerActionHandler>("Control+Alt+L", ShortcutScope.Global);
      BindShortcutToBothSchemes<AssemblyExplorerAddItemsActionHandler>("Control+O", ShortcutScope.Global);
      BindShortcutToBothSchemes<OpenFromGacActionHandler>("Control+Shift+O", ShortcutScope.Global);
      BindShortcutToBothSchemes<BrowseReferencesHierarchyAction>("Control+Alt+R", ShortcutScope.Global);
      BindShortcutToBothSchemes<ShowPropertiesWindowAction>("F4", ShortcutScope.Global);
      // Copy in tree browsers gets two keys, Control+C and Control+Insert, in both schemes.
      BindShortcutToBothSchemes<TreeModelBrowserCopyActionHandler>("Control+C", ShortcutScope.Global);
      BindShortcutToBothSchemes<TreeModelBrowserCopyActionHandler>("Control+Insert", ShortcutScope.Global);

      // Different keys per scheme: Control+Alt+T in VS and Control+Alt+N in Idea.
      BindShortcut<GotoStringAction>("Control+Alt+T", "Control+Alt+N", ShortcutScope.Global);
      // These three are bound in the VS scheme only, and the Idea scheme is not touched for them
      // here.
      BindShortcut<GotoDeclarationAction>(ShortcutScheme.VS, "F12", ShortcutScope.Global);
      BindShortcut<FindUsagesAction>(ShortcutScheme.VS, "Shift+F12", ShortcutScope.Global);
      BindShortcut<GotoImplementationsAction>(ShortcutScheme.VS, "Control+F12", ShortcutScope.Global);
      // Bindings from here on use the Main scope instead of Global.
      BindShortcutToBothSchemes<GotoActionAction>("Alt+Enter", ShortcutScope.Main);
      // These three actions are looked up by string id rather than by type.
      BindShortcutToBothSchemes("GotoBrace", "Control+OemCloseBrackets", ShortcutScope.Main);
      BindShortcutToBothSchemes("GotoBraceExtend", "Control+Shift+OemCloseBrackets", ShortcutScope.Main);
      BindShortcutToBothSchemes("SelectContainingDeclaration", "Control+Shift+OemOpenBrackets", ShortcutScope.Main);

      BindShortcut<ParameterInfoAction>(ShortcutScheme.VS, "Control+Shift+Space", ShortcutScope.Main);

      BindShortcut<ExtendSelectionAction>(ShortcutScheme.VS, "Control+W", ShortcutScope.Main);
      BindShortcut<ShrinkSelectionAction>(ShortcutScheme.VS, "Control+Shift+W", ShortcutScope.Main);

      // mouse navigation buttons
      mouseActions.RegisterMouseAction(
        lifetime, myActionManager.Defs.GetActionDef<DotPeekNavigateBackwardAction>(), MouseEvents.ExtraDown1);
      // ExtraDown1 navigates backward and ExtraDown2 forward; both registrations are tied to the
      // component's lifetime.
      mouseActions.RegisterMouseAction(
        lifetime, myActionManager.Defs.GetActionDef<DotPeekNavigateForwardAction>(), MouseEvents.ExtraDown2);
    }

    /// <summary>
    /// Looks the action up by string id and passes it to the definition-based overload.
    /// </summary>
    private void BindShortcut(ShortcutScheme shortcutScheme, string actionId, string shortcutString,
      ShortcutScope shortcutScope)
    {
      var action = myActionManager.Defs.GetActionDefById(actionId);
      BindShortcut(shortcutScheme, action, shortcutString, shortcutScope);
    }

    /// <summary>
    /// Looks the action up by its type and passes it to the definition-based overload.
    /// </summary>
    private void BindShortcut<T>(ShortcutScheme shortcutScheme, string shortcutString, ShortcutScope shortcutScope)
      where T : IAction
    {
      var action = myActionManager.Defs.GetActionDef<T>();
      BindShortcut(shortcutScheme, action, shortcutString, shortcutScope);
    }

    /// <summary>
    /// The first key string goes to the VS scheme and the second to the Idea scheme.
    /// </summary>
    private void BindShortcut<T>(string vsShortcut, string ideaShortcut, ShortcutScope shortcutScope)
      where T : IAction
    {
      BindShortcut<T>(ShortcutScheme.VS, vsShortcut, shortcutScope);
      BindShortcut<T>(ShortcutScheme.Idea, ideaShortcut, shortcutScope);
    }

    /// <summary>
    /// All bindings end here: a string such as "Control+Shift+W" is parsed into a keyboard shortcut
    /// and added for the given scheme and scope.
    /// </summary>
    private void BindShortcut(ShortcutScheme shortcutScheme, [NotNull] IActionDefWithId action, string shortcutString,
      ShortcutScope shortcutScope)
    {
      var shortcut = ShortcutUtil.ParseKeyboardShortcut(shortcutString);
      myActionManager.Shortcuts.AddShortcut(shortcutScheme, action, shortcutScope, shortcut);
    }

    /// <summary>
    /// Binds the same key in both schemes, with the action found by id.
    /// </summary>
    private void BindShortcutToBothSchemes(string actionId, string shortcutString, ShortcutScope shortcutScope)
    {
      BindShortcut(ShortcutScheme.VS, actionId, shortcutString, shortcutScope);
      BindShortcut(ShortcutScheme.Idea, actionId, shortcutString, shortcutScope);
    }

    /// <summary>
    /// Binds the same key in both schemes, with the action found by type.
    /// </summary>
    private void BindShortcutToBothSchemes<T>(string shortcutString, ShortcutScope shortcutScope)
      where T : IAction
    {
      BindShortcut<T>(ShortcutScheme.VS, shortcutString, shortcutScope);
      BindShortcut<T>(ShortcutScheme.Idea, shortcutString, shortcutScope);
    }

    /// <summary>
    /// A missing id is logged as a warning and skipped, so the remaining ids in the list are still
    /// processed.
    /// </summary>
    private void RemoveAction(string actionId)
    {
      var action = myActionManager.Defs.TryGetActionDefById(actionId);
      if (action != null)
        RemoveAction(action);
      else
        Logger.LogMessage(LoggingLevel.WARN, "Action {0} is not found", actionId);
    }

    /// <summary>
    /// For each defined pair, Second goes into the scope position and First into the shortcut
    /// position, matching the argument order of AddShortcut.
    /// </summary>
    private void RemoveAction(IActionDefWithId action)
    {
      // remove from either scheme
      var schemes = new[] {ShortcutScheme.VS, ShortcutScheme.Idea};
      foreach (var scheme in schemes)
      {
        // The defined shortcuts are queried again for each scheme, and each one is removed from
        // that scheme.
        var definedShortcuts = myActionManager.Shortcuts.GetDefinedShortcutsWithScopes(action);
        foreach (var shortcutScope in definedShortcuts)
          myActionManager.Shortcuts.RemoveShortcut(scheme, action, shortcutScope.Second, shortcutScope.First);
      }
    }
  }
}
