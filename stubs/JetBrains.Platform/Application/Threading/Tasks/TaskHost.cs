// Stand-in for the platform's task host: each task runs on the thread pool, unless its lifetime has ended first.
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Threading.Tasks
{
  [ShellComponent]
  public class TaskHost : ITaskHost
  {
    public void Queue(Lifetime lifetime, Action action, TaskPriority priority)
    {
      ThreadPool.QueueUserWorkItem(_ =>
      {
        if (lifetime.IsTerminated) return;
        try { action(); }
        catch (Exception ex) { Logger.LogException("Task failed", ex); }
      });
    }

    public Task<T> Create<T>(Lifetime lifetime, Func<T> func)
    {
      var cancellation = new CancellationTokenSource();
      lifetime.AddAction(cancellation.Cancel);
      return new Task<T>(func, cancellation.Token);
    }

    public Task<T> Start<T>(Task<T> task)
    {
      task.Start(TaskScheduler.Default);
      return task;
    }

    public TaskBarrier CreateBarrier(Lifetime lifetime) => new TaskBarrier(lifetime);
  }
}
