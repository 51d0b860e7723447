// Stand-in for the platform's mark of a highlighting class with a fixed severity and group.
using System;

namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  [AttributeUsage(AttributeTargets.Class)]
  public class StaticSeverityHighlightingAttribute : Attribute
  {
    public StaticSeverityHighlightingAttribute(Severity severity, string groupId)
    {
    }

    public OverlapResolveKind OverlapResolve { get; set; }

    public bool ShowToolTipInStatusBar { get; set; }
  }
}
