/*
 * Writes a text report of the current shortcut scheme and the registered actions into the output
 * that Dumper.DumpToNotepad opens. It makes two passes over the action definitions. The first
 * lists each action that has shortcuts, together with its scopes. The second lists the actions
 * that have none. The action is always enabled and reads nothing from the data context.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Diagnostics;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Loader;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.Resources;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "DumpActionsAndShortcutsActionText")]
  public class DumpDotPeekActionsAndShortcutsAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true; // Always enabled
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      Dumper.DumpToNotepad(writer =>
      {
        var actionManager = Shell.Instance.GetComponent<ActionManager.IActionManager>();
        var shortcutManager = actionManager.Shortcuts;

        writer.WriteLine("Scheme: {0}", shortcutManager.CurrentScheme);
        writer.WriteLine();

        actionManager.Defs.GetAllActionDefs().ForEach(action =>
        {
          // Each pair is written as its Second value, then "::", then its First value, and the
          // entries are joined by tabs. An action with no pairs yields an empty string, so the
          // check below leaves it out of this section.
          var shortcuts = shortcutManager.GetDefinedShortcutsWithScopes(action)
            .Select(pair => $"{pair.Second}::{pair.First.ToString()}")
            .AggregateString("\t");
          if (!string.IsNullOrEmpty(shortcuts))
            writer.WriteLine("{0}\t \"{1}\": {2}", action.ActionId, action.Text, shortcuts);
        });

        writer.WriteLine();
        writer.WriteLine("Actions without shortcuts: ");
        // This second pass lists exactly the actions the first pass dropped, testing the count
        // directly instead of the joined string.
        actionManager.Defs.GetAllActionDefs().ForEach(action =>
        {
          if (shortcutManager.GetDefinedShortcutsWithScopes(action).Count == 0)
            writer.WriteLine("{0}\t \"{1}\"", action.ActionId, action.Text);
        });
      });
    }
  }
}
