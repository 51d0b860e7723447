// Stand-in for the platform's choice whether reported exceptions are kept on disk.
namespace JetBrains.Application.ExceptionReport
{
  public interface IExceptionStorageBehavior
  {
    bool StoreExceptions { get; }
  }
}
