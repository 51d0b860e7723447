/*
 * Starts a separate dispatcher thread named "UIA" bound to the injected lifetime and exposes its
 * task scheduler alongside the injected threading service, so callers can queue work onto that one
 * thread.
 */
using JetBrains.Application;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components;
using JetBrains.Threading;

namespace JetBrains.IntegrationTestsServer.Server.Components
{
  [ShellComponent]
  public class UiaContext : IUiaContext
  {
    private readonly IThreading myThreading;
    private readonly JetDispatcherTaskScheduler myUiaScheduler;

    public UiaContext(Lifetime lifetime, IThreading threading)
    {
      myThreading = threading;
      var uiaDispatcher = JetDispatcher.CreateDispatcherThread(lifetime, "UIA");
      myUiaScheduler = uiaDispatcher.GetTaskScheduler();
    }

    /// <summary>
    /// Both properties return values fixed in the constructor.
    /// </summary>
    public IThreading Threading { get { return myThreading; } }
    public JetDispatcherTaskScheduler UiaScheduler { get { return myUiaScheduler; } }
  }
}
