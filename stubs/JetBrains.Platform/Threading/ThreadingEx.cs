// Stand-in for the platform's threading helpers: work queued on the main thread.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public static class ThreadingEx
  {
    public static void Queue([NotNull] this IThreading threading, [NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action)
      => ((IShellLocks) threading).Queue(lifetime, name, action);

    public static void ExecuteOrQueue([NotNull] this IThreading threading, [NotNull] string name, [NotNull] Action action)
      => ((IShellLocks) threading).ExecuteOrQueue(Lifetime.Eternal, name, action);
  }
}
