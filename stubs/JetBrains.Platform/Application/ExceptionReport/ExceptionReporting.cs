// Stand-in for the platform's exception reporting: attached to the logger, it would report logged exceptions; the stand-in leaves them to the log.
using System.Collections.Generic;
using JetBrains.Util.Threading.Tasks;

namespace JetBrains.Application.ExceptionReport
{
  public class ExceptionReporting
  {
    public ExceptionReporting(DefaultExceptionReportService configuration, SimpleTaskExecutor executor, IList<IExceptionReportDataProvider> providers,
      ExceptionManager manager, object submitter, object ui, SubmitNothingExceptionReportStrategy strategy) { }

    public void AttachToLogger() { }
  }
}
