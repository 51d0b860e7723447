// Stand-in for the platform's mark of an action shown only in internal mode.
using System;

namespace JetBrains.UI.ActionsRevised
{
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public sealed class InternalActionAttribute : Attribute
  {
  }
}
