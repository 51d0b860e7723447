/*
 * Debug action that builds a text report of actions and shortcuts through a writer callback handed
 * to DumpUtil.DumpToNotepad. The report names the current shortcut scheme, then lists each action
 * that has shortcuts with its id, text and bindings, then lists the actions that have none. All
 * action definitions are walked twice, once per section, through the same shortcut lookup.
 */
using System.Linq;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks {
  [Action("Dump Actions and Shortcuts")]
  public class DumpDotPeekActionsAndShortcutsActionHandler : IExecutableAction
  {
    public bool Update(Application.DataContext.IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(Application.DataContext.IDataContext context, DelegateExecute nextExecute)
    {
      DumpUtil.DumpToNotepad(writer
        =>
        {
          var actionManager = Shell.Instance.GetComponent<IActionManager>();
          var shortcutManager = actionManager.Shortcuts;
          writer.WriteLine("Scheme: {0}", shortcutManager.CurrentScheme);
          writer.WriteLine();
          actionManager.Defs.GetAllActionDefs()
            .ForEach(action =>
              {
                // Each pair prints as its Second, then "::", then its First, and the pairs are
                // joined with tabs. An action with no shortcuts yields an empty string and is left
                // out of this section.
                var tag = CollectionUtil.AggregateString(
                  shortcutManager.GetShortcutsWithScopes(action).Select(pair => string.Format("{0}::{1}", pair.Second, pair.First)), "\t");
                if (!string.IsNullOrEmpty(tag)) {
                  writer.WriteLine("{0}\t \"{1}\": {2}", action.ActionId, action.Text, tag);
                }
              });
          writer.WriteLine();
          writer.WriteLine("Actions without shortcuts: ");
          // This pass keeps exactly the actions whose lookup returns zero pairs. Since any pair
          // yields a non-empty tag above, every action lands in exactly one of the two sections.
          actionManager.Defs.GetAllActionDefs().ForEach(action =>
            {
              if (shortcutManager.GetShortcutsWithScopes(action).Count == 0) {
                writer.WriteLine("{0}\t \"{1}\"", action.ActionId, action.Text);
              }
            });
        });
    }
  }
}
