// Stand-in for the platform's reentrancy guard: work that must run on the main thread, outside of other such work.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public class ReentrancyGuard
  {
    private readonly IShellLocks myLocks;

    public ReentrancyGuard([NotNull] IShellLocks locks) { myLocks = locks; }

    public void ExecuteOrQueue([NotNull] string name, [NotNull] Action action) => myLocks.ExecuteOrQueue(Lifetime.Eternal, name, action);

    public void ExecuteOrQueueEx([NotNull] string name, [NotNull] Action action) => ExecuteOrQueue(name, action);
  }
}
