// Stand-in for the platform's exception-report strategy that submits nothing.
namespace JetBrains.Application.ExceptionReport
{
  public class SubmitNothingExceptionReportStrategy
  {
  }
}
