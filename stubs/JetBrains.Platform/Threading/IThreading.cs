// Stand-in for the platform's threading services: the main thread's dispatcher, its reentrancy guard and the task host; the shell locks are its only implementation here.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public interface IThreading
  {
    [NotNull] JetDispatcher Dispatcher { get; }

    [NotNull] ReentrancyGuard ReentrancyGuard { get; }

    [NotNull] GroupingEventHost GroupingEvents { get; }

    [NotNull] ITaskHost Tasks { get; }

    /// <summary>Runs the action later on the main thread, unless the lifetime has ended by then.</summary>
    void Queue([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action);

    /// <summary>Runs the action now when on the main thread, else queues it there.</summary>
    void ExecuteOrQueue([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action);
  }
}
