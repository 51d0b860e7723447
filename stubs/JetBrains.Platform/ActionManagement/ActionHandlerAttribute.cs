// Stand-in for the platform's mark of an action handler of the older action system, bound to actions by id.
using System;

namespace JetBrains.ActionManagement
{
  [AttributeUsage(AttributeTargets.Class)]
  public class ActionHandlerAttribute : Attribute
  {
    public ActionHandlerAttribute(params string[] actionIds) { ActionIds = actionIds; }

    public string[] ActionIds { get; }
  }
}
