// Stand-in for the platform's task host: each task runs on the thread pool, or on the main thread when it is MainGuarded, unless its lifetime has ended first.
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Threading.Tasks
{
  /// <summary>
  /// Runs each task on the thread pool, or for MainGuarded through the dispatcher's scheduler; work
  /// whose lifetime has already ended is skipped or fails with OperationCanceledException.
  /// </summary>
  [ShellComponent]
  public class TaskHost : ITaskHost
  {
    private readonly IShellLocks myLocks;

    public TaskHost([NotNull] IShellLocks locks) { myLocks = locks; }

    public void Queue(Lifetime lifetime, Action action, TaskPriority priority)
    {
      ThreadPool.QueueUserWorkItem(_ =>
      {
        if (lifetime.IsTerminated) return;
        try { action(); }
        catch (Exception ex) { Logger.LogException("Task failed", ex); }
      });
    }

    public Task Run(Lifetime lifetime, Scheduling scheduling, Action action) => Run(lifetime, scheduling, () => { action(); return true; });

    public Task<T> Run<T>(Lifetime lifetime, Scheduling scheduling, Func<T> func)
      => Task.Factory.StartNew(() =>
      {
        if (lifetime.IsTerminated) throw new OperationCanceledException("The lifetime has ended: " + lifetime);
        return func();
      }, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduling == Scheduling.MainGuarded ? myLocks.Dispatcher.GetTaskScheduler() : TaskScheduler.Default);

    public Task<T> Run<T>(Lifetime lifetime, Scheduling scheduling, Func<Task<T>> func) => TaskExtensions.Unwrap(Run<Task<T>>(lifetime, scheduling, func));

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
