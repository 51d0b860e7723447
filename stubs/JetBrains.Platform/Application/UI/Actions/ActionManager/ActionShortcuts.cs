// Stand-in for the platform's shortcut registry: the default shortcuts of the action attributes, then those added or removed.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.Util;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  [ShellComponent]
  public class ActionShortcuts : IActionShortcuts
  {
    private readonly Dictionary<string, List<Pair<ActionShortcut, ShortcutScope>>> myShortcuts = new Dictionary<string, List<Pair<ActionShortcut, ShortcutScope>>>();

    public ShortcutScheme CurrentScheme { get; private set; } = ShortcutScheme.NotSet;

    public void SelectShortcutScheme(ShortcutScheme scheme) => CurrentScheme = scheme;

    internal void AddDefaults(ActionDef def)
    {
      foreach (var text in def.Attribute?.VsShortcuts ?? new string[0])
        AddShortcut(ShortcutScheme.VS, def, ShortcutScope.Global, new ActionShortcut(text));
      foreach (var text in def.Attribute?.IdeaShortcuts ?? new string[0])
        AddShortcut(ShortcutScheme.Idea, def, ShortcutScope.Global, new ActionShortcut(text));
    }

    private List<Pair<ActionShortcut, ShortcutScope>> Get(ShortcutScheme scheme, IActionDefWithId action)
    {
      var key = scheme + "/" + action.ActionId;
      if (!myShortcuts.TryGetValue(key, out var list)) myShortcuts[key] = list = new List<Pair<ActionShortcut, ShortcutScope>>();
      return list;
    }

    public void AddShortcut(ShortcutScheme scheme, IActionDefWithId action, ShortcutScope scope, ActionShortcut shortcut)
    {
      lock (myShortcuts)
      {
        var list = Get(scheme, action);
        var pair = new Pair<ActionShortcut, ShortcutScope>(shortcut, scope);
        if (!list.Contains(pair)) list.Add(pair);
      }
    }

    public void RemoveShortcut(ShortcutScheme scheme, IActionDefWithId action, ShortcutScope scope, ActionShortcut shortcut)
    {
      lock (myShortcuts) Get(scheme, action).Remove(new Pair<ActionShortcut, ShortcutScope>(shortcut, scope));
    }

    public IList<Pair<ActionShortcut, ShortcutScope>> GetShortcutsWithScopes(IActionDefWithId action)
    {
      lock (myShortcuts) return Get(CurrentScheme, action).ToList();
    }

    public IList<Pair<ActionShortcut, ShortcutScope>> GetDefinedShortcutsWithScopes(IActionDefWithId action) => GetShortcutsWithScopes(action);
  }
}
