// Stand-in for the platform's WPF dispatcher helpers.
using System;
using System.Windows.Threading;
using JetBrains.Annotations;

namespace JetBrains.Threading
{
  public static class DispatcherEx
  {
    public static DispatcherOperation BeginInvoke([NotNull] Dispatcher dispatcher, DispatcherPriority priority, [NotNull] Action action)
      => dispatcher.BeginInvoke(priority, action);
  }
}
