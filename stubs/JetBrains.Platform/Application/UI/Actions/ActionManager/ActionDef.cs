// Stand-in for the platform's action definition: what the attributes and the constructor of an action class say of it.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public class ActionDef : IActionDefWithId, JetBrains.UI.ActionsRevised.Loader.IActionGroupDef
  {
    public ActionDef([NotNull] Type actionType)
    {
      ActionType = actionType;
      var name = actionType.Name;
      foreach (var ending in new[] { "ActionHandler", "Action" })
        if (name.Length > ending.Length && name.EndsWith(ending, StringComparison.Ordinal))
        {
          name = name.Substring(0, name.Length - ending.Length);
          break;
        }
      Attribute = actionType.GetCustomAttributes(typeof(ActionAttribute), false).OfType<ActionAttribute>().FirstOrDefault();
      ActionId = Attribute?.ActionId ?? name;
      GroupAttribute = actionType.GetCustomAttributes(typeof(ActionGroupAttribute), false).OfType<ActionGroupAttribute>().FirstOrDefault();
    }

    [NotNull] public Type ActionType { get; }
    public string ActionId { get; }
    /// <summary>Read when asked, so that it follows the culture context.</summary>
    public string Text => Attribute?.Text ?? GroupAttribute?.Text ?? "";
    [CanBeNull] public ActionAttribute Attribute { get; }
    [CanBeNull] public ActionGroupAttribute GroupAttribute { get; }

    /// <summary>The items of a group, in order: its constructor's parameters, then what insert points put into it.</summary>
    [NotNull] public List<ActionDef> Children { get; } = new List<ActionDef>();

    /// <summary>Read from the interfaces, which load also where the class's WPF base class does not.</summary>
    public bool IsExecutable => ActionType.GetInterfaces().Any(i => i == typeof(IExecutableAction) || i == typeof(ICheckableAction));

    public override string ToString() => ActionId;
  }
}
