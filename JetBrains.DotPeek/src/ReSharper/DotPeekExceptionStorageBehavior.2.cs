/*
 * Shell component that tells exception reporting not to store exceptions, by answering
 * StoreExceptions with false.
 */
using JetBrains.Application;
using JetBrains.Application.ExceptionReport;
using JetBrains.Application.Parts;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekExceptionStorageBehavior : IExceptionStorageBehavior
  {
    public bool StoreExceptions => false;
  }
}
