// Stand-in for the platform's mark of a class that renders an automation of some kind as a view.
using System;

namespace JetBrains.Application.UI.Automation
{
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public sealed class ViewAttribute : Attribute
  {
    public ViewAttribute(ViewKind kind) { Kind = kind; }

    public ViewKind Kind { get; }
  }
}
