// Stand-in for the platform's helpers on the shell locks: checks that work runs guarded on the main thread, and queuing.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Threading
{
  public static class ShellLocksEx
  {
    /// <summary>Logs an error when the caller is not on the main thread.</summary>
    public static void LogAssertGuarded([NotNull] this IShellLocks locks)
    {
      if (!locks.IsOnMainThread()) Logger.LogError("Not guarded: the caller is not on the main thread");
    }

    public static void ExecuteOrQueueReadLock([NotNull] this IShellLocks locks, [NotNull] string name, [NotNull] Action action)
      => locks.ExecuteOrQueueReadLock(Lifetime.Eternal, name, action);

    public static void ExecuteOrQueueReadLockEx([NotNull] this IShellLocks locks, [NotNull] string name, [NotNull] Action action)
      => locks.ExecuteOrQueueReadLock(Lifetime.Eternal, name, action);

    /// <summary>Queues the action on the main thread under the read lock, for as long as the program runs.</summary>
    public static void QueueReadLock([NotNull] this IShellLocks locks, [NotNull] string name, [NotNull] System.Action action)
      => locks.QueueReadLock(JetBrains.DataFlow.Lifetime.Eternal, name, action);
  }
}
