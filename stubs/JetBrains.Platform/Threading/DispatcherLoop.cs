// Stand-in for the platform's message loops: where WPF loads (on Windows) a thread's queue of work runs through WPF's
// dispatcher, which also pumps the thread's window messages; elsewhere (under Mono) the thread runs the queue itself.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Environment;

namespace JetBrains.Threading
{
  internal static class DispatcherLoop
  {
    /// <summary>Runs the queue's work on the calling thread until adding to the queue is completed.</summary>
    internal static void Run([NotNull] BlockingCollection<Action> queue)
    {
      if (WpfHost.Loads) RunDispatcher(queue);
      else
        foreach (var action in queue.GetConsumingEnumerable())
          action();
    }

    /// <summary>
    /// Runs WPF's dispatcher of the calling thread; a thread of its own hands it the queue's work in order and, once the
    /// queue is completed, shuts it down after the work handed before.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void RunDispatcher(BlockingCollection<Action> queue)
    {
      var dispatcher = Dispatcher.CurrentDispatcher;
      new Thread(() =>
      {
        foreach (var action in queue.GetConsumingEnumerable())
          dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
        dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
      }) { Name = Thread.CurrentThread.Name + " queue", IsBackground = true }.Start();
      Dispatcher.Run();
    }

    /// <summary>Runs WPF's dispatcher of the calling thread for the given time.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RunDispatcher(TimeSpan time)
    {
      var frame = new DispatcherFrame();
      var timer = new DispatcherTimer(time, DispatcherPriority.Normal, (sender, args) => frame.Continue = false, Dispatcher.CurrentDispatcher);
      timer.Start();
      Dispatcher.PushFrame(frame);
      timer.Stop();
    }
  }
}
