// Stand-in for the platform's task host: runs work on the main thread or on background threads while a lifetime lasts.
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.Threading.Tasks
{
  public interface ITaskHost
  {
    void Queue([NotNull] Lifetime lifetime, [NotNull] Action action, TaskPriority priority);

    [NotNull] Task Run([NotNull] Lifetime lifetime, Scheduling scheduling, [NotNull] Action action);

    [NotNull] Task<T> Run<T>([NotNull] Lifetime lifetime, Scheduling scheduling, [NotNull] Func<T> func);

    /// <summary>The task of an asynchronous function is the one that ends when the function's own task ends.</summary>
    [NotNull] Task<T> Run<T>([NotNull] Lifetime lifetime, Scheduling scheduling, [NotNull] Func<Task<T>> func);

    /// <summary>A task not yet started, cancelled when the lifetime ends.</summary>
    [NotNull] Task<T> Create<T>([NotNull] Lifetime lifetime, [NotNull] Func<T> func);

    [NotNull] Task<T> Start<T>([NotNull] Task<T> task);

    /// <summary>A barrier whose disposal waits for the tasks given to it.</summary>
    [NotNull] TaskBarrier CreateBarrier([NotNull] Lifetime lifetime);
  }
}
