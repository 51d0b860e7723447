// Stand-in for the platform's helper that presents an action by its place in the main menu.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.Application.UI.Actions.Utils
{
  public abstract class ActionPresentationHelper
  {
    [NotNull] protected readonly IActionManager myActionManager;
    [NotNull] protected readonly IActionDefWithId myMainMenuDef;

    protected ActionPresentationHelper([NotNull] IActionManager actionManager)
    {
      myActionManager = actionManager;
      myMainMenuDef = GetMainMenuDef();
    }

    [NotNull] protected abstract IActionDefWithId GetMainMenuDef();

    protected virtual bool ShouldBeExcluded([NotNull] IActionDefWithId actionDef) => false;

    /// <summary>The texts of the groups from the main menu down to the action, those excluded left out ("File | Exit"); null when the main menu does not hold it.</summary>
    [CanBeNull]
    public string GetMenuPath([NotNull] IActionDefWithId actionDef)
    {
      var path = new List<string>();
      return Find(myMainMenuDef, actionDef, path, new HashSet<IActionDefWithId>()) ? string.Join(" | ", path) : null;
    }

    private bool Find(IActionDefWithId current, IActionDefWithId target, List<string> path, HashSet<IActionDefWithId> seen)
    {
      if (!seen.Add(current)) return false;
      var text = current.Text.Replace("&", "");
      var shown = !ShouldBeExcluded(current) && text.Length > 0;
      if (shown) path.Add(text);
      if (current == target) return true;
      if (current is ActionDef group)
        foreach (var child in group.Children)
          if (Find(child, target, path, seen)) return true;
      if (shown) path.RemoveAt(path.Count - 1);
      return false;
    }
  }
}
