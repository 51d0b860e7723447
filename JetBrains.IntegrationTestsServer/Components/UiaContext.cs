/*
 * Holds the shared threading service and a task scheduler for a dedicated dispatcher thread named
 * "UIA", created once in the constructor and exposed read-only through IUiaContext.
 */
using JetBrains.Application;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components;
using JetBrains.Threading;

namespace JetBrains.IntegrationTestsServer.Components
{
    [ShellComponent]
    public class UiaContext : IUiaContext
    {
        private readonly IThreading myThreading;
        private readonly JetDispatcherTaskScheduler myUiaScheduler;

        public UiaContext(Lifetime lifetime, IThreading threading)
        {
            myThreading = threading;
            // Passing the component's lifetime ties the new dispatcher thread to this component.
            var dispatcher = JetDispatcher.CreateDispatcherThread(lifetime, "UIA");
            // Tasks queued on this scheduler run on the UIA dispatcher thread, not the caller's.
            myUiaScheduler = dispatcher.GetTaskScheduler();
        }

        public IThreading Threading
        {
            get { return myThreading; }
        }

        public JetDispatcherTaskScheduler UiaScheduler
        {
            get { return myUiaScheduler; }
        }
    }
}
