// Stand-in for the platform's manager of stored exception reports; the stand-in stores none.
using JetBrains.DataFlow;

namespace JetBrains.Application.ExceptionReport
{
  public class ExceptionManager
  {
    public ExceptionManager(Lifetime lifetime, NullExceptionStorageLocator locator, object settings, object threading) { }
  }
}
