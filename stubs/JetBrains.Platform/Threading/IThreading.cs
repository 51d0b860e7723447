// Stand-in for the platform's threading services: the main thread's dispatcher, its reentrancy guard and the task host; the shell locks are its only implementation here.
using JetBrains.Annotations;
using JetBrains.Application.Threading.Tasks;

namespace JetBrains.Threading
{
  public interface IThreading
  {
    [NotNull] JetDispatcher Dispatcher { get; }

    [NotNull] ReentrancyGuard ReentrancyGuard { get; }

    [NotNull] GroupingEventHost GroupingEvents { get; }

    [NotNull] ITaskHost Tasks { get; }
  }
}
