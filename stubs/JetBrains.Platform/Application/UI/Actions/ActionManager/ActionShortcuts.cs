// Stand-in for the platform's shortcut registry: the default shortcuts of the action attributes, then those added or removed;
// the scheme chosen is kept in the settings.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  [ShellComponent]
  public class ActionShortcuts : IActionShortcuts
  {
    private readonly Dictionary<string, List<Pair<ActionShortcut, ShortcutScope>>> myShortcuts = new Dictionary<string, List<Pair<ActionShortcut, ShortcutScope>>>();

    [NotNull] private readonly IProperty<string> mySchemeName;

    /// <summary>Shortcuts of an action manager made on its own: the scheme chosen is kept in memory.</summary>
    public ActionShortcuts() { mySchemeName = new Property<string>("ShortcutSchemeName", ShortcutScheme.NotSet.ToString()); }

    /// <summary>The scheme chosen is the user-interface settings entry that the options read, so it is kept across runs.</summary>
    public ActionShortcuts([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
    {
      mySchemeName = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide).GetValueProperty(lifetime, (UserInterfaceSettings s) => s.ShortcutSchemeName);
    }

    public ShortcutScheme CurrentScheme => ShortcutScheme.Parse(mySchemeName.Value);

    public void SelectShortcutScheme(ShortcutScheme scheme) => mySchemeName.Value = scheme.ToString();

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
