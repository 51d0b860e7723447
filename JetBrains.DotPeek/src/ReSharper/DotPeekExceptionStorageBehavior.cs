/*
 * Registers a shell-wide exception storage behavior whose StoreExceptions is always false.
 */
using JetBrains.Application;
using JetBrains.Application.ExceptionReport;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent]
  public class DotPeekExceptionStorageBehavior : IExceptionStorageBehavior
  {
    public bool StoreExceptions
    {
      get { return false; }
    }
  }
}
