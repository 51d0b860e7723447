// Stand-in for the platform's task scheduler over a dispatcher: tasks run on the dispatcher's thread.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Threading;

namespace JetBrains.Application.Threading.Tasks
{
  /// <summary>
  /// Queued tasks run through the dispatcher; inline runs happen only on its thread.
  /// </summary>
  public class JetDispatcherTaskScheduler : TaskScheduler
  {
    private readonly JetDispatcher myDispatcher;

    public JetDispatcherTaskScheduler([NotNull] JetDispatcher dispatcher) { myDispatcher = dispatcher; }

    protected override void QueueTask(Task task) => myDispatcher.BeginInvoke(Lifetime.Eternal, "Task", () => TryExecuteTask(task));

    protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => myDispatcher.CheckAccess() && TryExecuteTask(task);

    protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
  }
}
