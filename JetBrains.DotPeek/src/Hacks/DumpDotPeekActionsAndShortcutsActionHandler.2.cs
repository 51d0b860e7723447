/*
 * Writes a plain-text report of every action definition and its shortcuts through
 * DumpUtil.DumpToNotepad, which supplies the StreamWriter. The report has a header with the
 * current scheme, then one pass over all action defs listing those that have shortcuts, then a
 * second pass listing those with none. Each pass asks the shortcut manager again for the same
 * action's shortcuts.
 */
using System.IO;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
    [Action("Dump Actions and Shortcuts")]
    public class DumpDotPeekActionsAndShortcutsActionHandler : IExecutableAction
    {
        public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
        {
            return true;
        }

        public void Execute(IDataContext context, DelegateExecute nextExecute)
        {
            DumpUtil.DumpToNotepad(DumpActionShortcuts);
        }

        private void DumpActionShortcuts(StreamWriter writer)
        {
            var actionManager = Shell.Instance.GetComponent<IActionManager>();
            var shortcutManager = actionManager.Shortcuts;

            // The header names the active scheme, so the listed bindings can be read against it.
            writer.WriteLine("Scheme: {0}", shortcutManager.CurrentScheme);
            writer.WriteLine();

            actionManager.Defs.GetAllActionDefs()
                .ForEach(action =>
                    {
                        // Each pair holds the shortcut in First and its scope in Second, so every
                        // entry prints as scope::shortcut and entries are joined with tabs.
                        var shortcuts = shortcutManager.GetShortcutsWithScopes(action)
                            .Select(pair => string.Format("{0}::{1}", pair.Second, pair.First));
                        var shortcutsString = shortcuts.AggregateString("\t");
                        // An action with no shortcuts gives an empty joined string and is skipped
                        // here; it shows up in the second section instead.
                        if (!string.IsNullOrEmpty(shortcutsString))
                            writer.WriteLine("{0}\t \"{1}\": {2}", action.ActionId, action.Text, shortcutsString);
                    });

            writer.WriteLine();
            writer.WriteLine("Actions without shortcuts: ");
            actionManager.Defs.GetAllActionDefs().ForEach(action =>
                {
                    // A zero count is the same case that was skipped in the first pass, so each
                    // action appears in exactly one section.
                    if (shortcutManager.GetShortcutsWithScopes(action).Count == 0)
                        writer.WriteLine("{0}\t \"{1}\"", action.ActionId, action.Text);
                });
        }
    }
}
