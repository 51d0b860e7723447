// Stand-in for the platform's factory of grouping events.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public static class GroupingEventEx
  {
    [NotNull]
    public static GroupingEvent CreateGroupingEvent([NotNull] this IThreading threading, [NotNull] Lifetime lifetime, [NotNull] string name, TimeSpan interval, [CanBeNull] Action action = null)
      => new GroupingEvent(lifetime, name, (IShellLocks) threading, interval, action);
  }
}
