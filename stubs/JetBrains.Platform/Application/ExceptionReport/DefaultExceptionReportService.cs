// Stand-in for the platform's default exception-report configuration.
namespace JetBrains.Application.ExceptionReport
{
  public class DefaultExceptionReportService
  {
  }
}
