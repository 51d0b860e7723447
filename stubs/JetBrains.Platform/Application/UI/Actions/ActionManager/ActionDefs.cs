// Stand-in for the platform's table of action definitions.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public class ActionDefs
  {
    private readonly Dictionary<Type, ActionDef> myDefs = new Dictionary<Type, ActionDef>();

    [NotNull]
    internal ActionDef GetOrAdd([NotNull] Type actionType)
    {
      lock (myDefs)
      {
        if (!myDefs.TryGetValue(actionType, out var def))
          myDefs[actionType] = def = new ActionDef(actionType);
        return def;
      }
    }

    [NotNull] public ActionDef GetActionDef<T>() where T : IAction => GetOrAdd(typeof(T));

    /// <summary>A group is also found by its id without the "ActionGroup" ending (a tree's context menu "AssemblyExplorerContextMenu").</summary>
    [CanBeNull]
    public ActionDef TryGetActionDefById([NotNull] string actionId)
    {
      lock (myDefs) return myDefs.Values.FirstOrDefault(d => d.ActionId == actionId) ?? myDefs.Values.FirstOrDefault(d => d.ActionId == actionId + "ActionGroup");
    }

    [NotNull]
    public ActionDef GetActionDefById([NotNull] string actionId)
      => TryGetActionDefById(actionId) ?? throw new ArgumentException("No action " + actionId, nameof(actionId));

    [NotNull]
    public IEnumerable<IActionDefWithId> GetAllActionDefs()
    {
      lock (myDefs) return myDefs.Values.Where(d => d.ActionType != typeof(Separator)).OrderBy(d => d.ActionId, StringComparer.Ordinal).ToArray();
    }
  }
}
