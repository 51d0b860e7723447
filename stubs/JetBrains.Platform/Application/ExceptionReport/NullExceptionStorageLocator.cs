// Stand-in for the platform's locator of stored exception reports that stores none.
namespace JetBrains.Application.ExceptionReport
{
  public class NullExceptionStorageLocator
  {
  }
}
