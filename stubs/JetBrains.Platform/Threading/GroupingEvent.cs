// Stand-in for the platform's grouping event: firings within the interval are run once, after it, on the main thread.
using System;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public class GroupingEvent
  {
    private readonly Lifetime myLifetime;
    private readonly string myName;
    private readonly IShellLocks myLocks;
    private readonly Timer myTimer;
    private readonly TimeSpan myInterval;

    public GroupingEvent([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] IShellLocks locks, TimeSpan interval, [CanBeNull] Action action)
    {
      myLifetime = lifetime;
      myName = name;
      myLocks = locks;
      myInterval = interval;
      myTimer = new Timer(_ => myLocks.Queue(myLifetime, myName, () => Incoming.Fire()), null, Timeout.Infinite, Timeout.Infinite);
      lifetime.AddDispose(myTimer);
      if (action != null) Incoming.Advise(lifetime, action);
    }

    /// <summary>Fires once per group of firings, on the main thread.</summary>
    [NotNull] public ISimpleSignal Incoming { get; } = new SimpleSignal("GroupingEvent.Incoming");

    public void FireIncoming()
    {
      if (myLifetime.IsAlive) myTimer.Change(myInterval, Timeout.InfiniteTimeSpan);
    }
  }
}
