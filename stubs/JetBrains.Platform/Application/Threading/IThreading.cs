// Stand-in for the platform's threading services: the main thread's dispatcher and its reentrancy guard, and the background task host; the shell locks are its only implementation here.
using JetBrains.Annotations;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Threading;

namespace JetBrains.Application.Threading
{
  public interface IThreading
  {
    [NotNull] JetDispatcher Dispatcher { get; }

    [NotNull] ReentrancyGuard ReentrancyGuard { get; }

    [NotNull] ITaskHost Tasks { get; }
  }
}
