/*
 * Shell component that adjusts keyboard and mouse bindings for dotPeek once, in its constructor.
 * If no scheme is chosen, it selects the Visual Studio scheme. It then strips the shortcuts of a
 * fixed list of actions, binds global and editor shortcuts in the VS scheme, the IntelliJ IDEA
 * scheme or both, and maps the mouse X buttons to back and forward navigation. All shortcut
 * overloads funnel into one method that parses the key string and adds it to the action manager.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.Shortcuts.ShortcutManager;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Actions;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.ReSharper.Feature.Services.ParameterInfo;
using JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct;
using JetBrains.ReSharper.Features.Inspections.ReferencesHierarchy;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration;
using JetBrains.ReSharper.Features.Navigation.Features.GoToImplementation;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Options.Defaults
{
    [ShellComponent]
    internal class DotPeekHardcodedOptions
    {
        /// <summary>
        /// Action ids whose shortcuts are removed at startup; an id with no definition only logs a
        /// warning, so unknown entries do not stop startup.
        /// </summary>
        private readonly string[] myActionIdsToDelete =
        {
            "ForceCompleteItem",
            "GotoRecentEdits",
            "GotoLastEditLocation",
            "ShowTodoExplorer",
            "GotoNextHighlight",
            "GotoPrevHighlight"
        };

        private readonly IActionManager myActionManager;

        public DotPeekHardcodedOptions(
            Lifetime lifetime,
            IActionManager actionManager,
            StandaloneMouseActions mouseActions)
        {
            myActionManager = actionManager;
            IActionShortcuts actionShortcuts = myActionManager.Shortcuts;
            // Both None and NotSet count as having no scheme and are replaced by VS; any scheme
            // already chosen is kept.
            if (actionShortcuts.CurrentScheme == ShortcutScheme.None || actionShortcuts.CurrentScheme == ShortcutScheme.NotSet)
                actionShortcuts.SelectShortcutScheme(ShortcutScheme.VS);

            // Remove unsupported actions
            foreach (var actionId in myActionIdsToDelete)
                RemoveAction(actionId);

            // Global shortcuts
            BindShortcutToBothSchemes<ShowAssemblyExplorerActionHandler>("Control+Alt+L", ShortcutScope.Global);
            // Control+O and the other bindings here, unlike the VS-only ones below, go to both the
            // VS and Idea schemes.
            BindShortcutToBothSchemes<AssemblyExplorerAddItemsActionHandler>("Control+O", ShortcutScope.Global);
            BindShortcutToBothSchemes<OpenFromGacActionHandler>("Control+Shift+O", ShortcutScope.Global);
            BindShortcutToBothSchemes<BrowseReferencesHierarchyAction>("Control+Alt+R", ShortcutScope.Global);
            BindShortcutToBothSchemes<GotoSymbolAction>("F3", ShortcutScope.Global);
            // This overload takes one key per scheme: Control+Alt+T for VS and Control+Alt+N for
            // Idea.
            BindShortcut<GotoStringAction>("Control+Alt+T", "Control+Alt+N", ShortcutScope.Global);
            // F12, Shift+F12 and Control+F12 are added only to the VS scheme; Idea gets no binding
            // for these three actions here.
            BindShortcut<GotoDeclarationAction>(ShortcutScheme.VS, "F12", ShortcutScope.Global);
            BindShortcut<FindUsagesAction>(ShortcutScheme.VS, "Shift+F12", ShortcutScope.Global);
            BindShortcut<GotoImplementationsAction>(ShortcutScheme.VS, "Control+F12", ShortcutScope.Global);

            // Code editing
            BindShortcutToBothSchemes<GotoActionAction>("Alt+Enter", ShortcutScope.Editor);
            // These actions are bound by string id, so the lookup happens through GetActionDefById
            // instead of a type parameter.
            BindShortcutToBothSchemes("GotoBrace", "Control+OemCloseBrackets", ShortcutScope.Editor);
            BindShortcutToBothSchemes("GotoBraceExtend", "Control+Shift+OemCloseBrackets", ShortcutScope.Editor);
            BindShortcutToBothSchemes("SelectContainingDeclaration", "Control+Shift+OemOpenBrackets", ShortcutScope.Editor);
            BindShortcut<ParameterInfoAction>(ShortcutScheme.VS, "Control+P", ShortcutScope.Editor);
            BindShortcut<ExtendSelectionAction>(ShortcutScheme.VS, "Control+W", ShortcutScope.Editor);
            BindShortcut<ShrinkSelectionAction>(ShortcutScheme.VS, "Control+Shift+W", ShortcutScope.Editor);

            // XButton1 and XButton2 are the mouse back and forward side buttons; the registrations
            // last for the component lifetime.
            mouseActions.RegisterMouseAction(lifetime, myActionManager.Defs.GetActionDef<DotPeekNavigateBackwardAction>(), MouseEvents.XButton1 | MouseEvents.Pressed);
            mouseActions.RegisterMouseAction(lifetime, myActionManager.Defs.GetActionDef<DotPeekNavigateForwardAction>(), MouseEvents.XButton2 | MouseEvents.Pressed);
        }

        /// <summary>
        /// Resolves the action by id and passes it to the core overload, whose parameter is marked
        /// NotNull.
        /// </summary>
        private void BindShortcut(ShortcutScheme shortcutScheme, string actionId, string shortcutString, ShortcutScope shortcutScope)
        {
            var action = myActionManager.Defs.GetActionDefById(actionId);
            BindShortcut(shortcutScheme, action, shortcutString, shortcutScope);
        }

        private void BindShortcut<T>(ShortcutScheme shortcutScheme, string shortcutString, ShortcutScope shortcutScope)
            where T : IAction
        {
            var action = myActionManager.Defs.GetActionDef<T>();
            BindShortcut(shortcutScheme, action, shortcutString, shortcutScope);
        }

        /// <summary>
        /// Binds a VS key and an Idea key for the same action by calling the typed overload once
        /// per scheme.
        /// </summary>
        private void BindShortcut<T>(string vsShortcut, string ideaShortcut, ShortcutScope shortcutScope)
            where T : IAction
        {
            BindShortcut<T>(ShortcutScheme.VS, vsShortcut, shortcutScope);
            BindShortcut<T>(ShortcutScheme.Idea, ideaShortcut, shortcutScope);
        }

        /// <summary>
        /// All binding paths end here: the text form, such as "Control+Shift+W", is parsed into a
        /// keyboard shortcut and then added to the given scheme and scope.
        /// </summary>
        private void BindShortcut(ShortcutScheme shortcutScheme, [NotNull] IActionDefWithId action, string shortcutString, ShortcutScope shortcutScope)
        {
            var shortcut = ShortcutUtil.ParseKeyboardShortcut(shortcutString);
            myActionManager.Shortcuts.AddShortcut(shortcutScheme, action, shortcutScope, shortcut);
        }

        private void BindShortcutToBothSchemes(string actionId, string shortcutString, ShortcutScope shortcutScope)
        {
            BindShortcut(ShortcutScheme.VS, actionId, shortcutString, shortcutScope);
            BindShortcut(ShortcutScheme.Idea, actionId, shortcutString, shortcutScope);
        }

        private void BindShortcutToBothSchemes<T>(string shortcutString, ShortcutScope shortcutScope)
            where T : IAction
        {
            BindShortcut<T>(ShortcutScheme.VS, shortcutString, shortcutScope);
            BindShortcut<T>(ShortcutScheme.Idea, shortcutString, shortcutScope);
        }

        /// <summary>
        /// TryGetActionDefById returns null for an unknown id; that case logs a warning instead of
        /// throwing.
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
        /// Only the action's shortcuts are removed; the definition stays. GetShortcutsWithScopes
        /// takes no scheme, so its result is fetched inside each scheme loop, and every shortcut
        /// with its scope is removed from VS and then from Idea.
        /// </summary>
        private void RemoveAction(IActionDefWithId action)
        {
            var schemes = new[]
            {
                ShortcutScheme.VS,
                ShortcutScheme.Idea
            };
            foreach (var scheme in schemes)
            {
                foreach (var shortcutAndScope in myActionManager.Shortcuts.GetShortcutsWithScopes(action))
                    myActionManager.Shortcuts.RemoveShortcut(scheme, action, shortcutAndScope.Second, shortcutAndScope.First);
            }
        }
    }
}
