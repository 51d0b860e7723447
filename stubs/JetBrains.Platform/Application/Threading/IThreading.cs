// Stand-in for the platform's threading service: the main thread's dispatcher and its reentrancy guard.
using JetBrains.Annotations;
using JetBrains.Threading;

namespace JetBrains.Application.Threading
{
  public interface IThreading
  {
    [NotNull] JetDispatcher Dispatcher { get; }

    [NotNull] ReentrancyGuard ReentrancyGuard { get; }
  }
}
