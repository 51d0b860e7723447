// Stand-in for the platform's threading service: the shell locks, the main thread's dispatcher and a task host.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;

namespace JetBrains.Threading
{
  public interface IThreading : IShellLocks
  {
    [NotNull] ITaskHost Tasks { get; }

    [NotNull] JetDispatcher Dispatcher { get; }
  }
}
