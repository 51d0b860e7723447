// Stand-in for the platform's provider of extra data for exception reports.
namespace JetBrains.Application.ExceptionReport
{
  public interface IExceptionReportDataProvider
  {
  }
}
