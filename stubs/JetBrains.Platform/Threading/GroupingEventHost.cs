// Stand-in for the platform's host of grouping events of a thread.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public class GroupingEventHost
  {
    private readonly IShellLocks myLocks;

    public GroupingEventHost([NotNull] IShellLocks locks) { myLocks = locks; }

    /// <summary>Firings within the interval run the action once, after it; guarded, under the reentrancy guard.</summary>
    [NotNull]
    public GroupingEvent CreateEvent([NotNull] Lifetime lifetime, [NotNull] string name, TimeSpan interval, Rgc rgc, [NotNull] Action action)
      => new GroupingEvent(lifetime, name, myLocks, interval, rgc == Rgc.Guarded ? () => myLocks.ReentrancyGuard.Execute(name, action) : action);
  }
}
