// Stand-in for the platform's task host: MainGuarded work runs on the main thread's dispatcher, the rest on pool threads.
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Threading;

namespace JetBrains.Application.Threading.Tasks
{
  public class TaskHost : ITaskHost
  {
    private readonly TaskScheduler myMainScheduler;

    public TaskHost([NotNull] JetDispatcher mainDispatcher) { myMainScheduler = mainDispatcher.GetTaskScheduler(); }

    public Task Run(Lifetime lifetime, Scheduling scheduling, Action action) => Run(lifetime, scheduling, () => { action(); return true; });

    public Task<T> Run<T>(Lifetime lifetime, Scheduling scheduling, Func<T> func)
      => Task.Factory.StartNew(() =>
      {
        if (lifetime.IsTerminated) throw new OperationCanceledException("The lifetime has ended: " + lifetime);
        return func();
      }, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduling == Scheduling.MainGuarded ? myMainScheduler : TaskScheduler.Default);

    public Task<T> Run<T>(Lifetime lifetime, Scheduling scheduling, Func<Task<T>> func) => Run<Task<T>>(lifetime, scheduling, func).Unwrap();
  }
}
