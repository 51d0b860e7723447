// Stand-in for the platform's shell exception reporter: the exceptions reported to the user; the stand-in reports them to the log only, so it holds none.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;

namespace JetBrains.UI.ExceptionReport
{
  [ShellComponent]
  public class ShellExceptionReportComponent
  {
    public class ReportedException
    {
      [CanBeNull] public Exception Exception { get; set; }
    }

    [NotNull] public IList<ReportedException> Exceptions { get; } = new List<ReportedException>();

    public int ExceptionCount => Exceptions.Count;
  }
}
