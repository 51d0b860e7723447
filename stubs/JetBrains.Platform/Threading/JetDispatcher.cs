// Stand-in for the platform's dispatcher: the main thread's (through the shell locks), or a thread of its own that runs a queue of work.
using System;
using System.Collections.Concurrent;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Environment;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.Util.Logging;

namespace JetBrains.Threading
{
  public class JetDispatcher
  {
    [ThreadStatic] private static JetDispatcher ourCurrent;

    [CanBeNull] private readonly IShellLocks myLocks;
    [CanBeNull] private readonly Thread myThread;
    private readonly BlockingCollection<Action> myQueue = new BlockingCollection<Action>();

    public JetDispatcher(IShellLocks locks) { myLocks = locks; }

    private JetDispatcher([NotNull] Thread thread) { myThread = thread; }

    /// <summary>The dispatcher of the calling thread; its work runs while the thread pumps it (<see cref="Run"/>).</summary>
    [NotNull] public static JetDispatcher CurrentDispatcher => ourCurrent ?? (ourCurrent = new JetDispatcher(Thread.CurrentThread));

    /// <summary>Makes this the dispatcher of the calling thread.</summary>
    internal void MakeCurrent() => ourCurrent = this;

    /// <summary>The stand-in's dispatcher runs queued work asynchronously.</summary>
    public bool IsAsyncBehaviorProhibited => false;

    public bool CheckAccess() => myLocks?.IsOnMainThread() ?? Thread.CurrentThread == myThread;

    public void AssertAccess()
    {
      if (myLocks != null) myLocks.AssertMainThread();
      else if (!CheckAccess()) Logger.LogError("Not on the dispatcher's thread " + myThread?.Name + ": " + Thread.CurrentThread.Name);
    }

    /// <summary>Runs the action later on the dispatcher's thread, unless the lifetime has ended by then.</summary>
    public void BeginInvoke([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action)
    {
      if (myLocks != null)
      {
        myLocks.Queue(lifetime, name, action);
        return;
      }
      try
      {
        myQueue.Add(() => { if (!lifetime.IsTerminated) Logger.Catch(action); });
      }
      catch (InvalidOperationException)
      {
        // The thread has ended with its lifetime.
      }
    }

    [NotNull] public JetDispatcherTaskScheduler GetTaskScheduler() => new JetDispatcherTaskScheduler(this);

    /// <summary>A new thread with a dispatcher that runs its queue until the lifetime ends; where WPF loads, through WPF's dispatcher.</summary>
    [NotNull]
    public static JetDispatcher CreateDispatcherThread([NotNull] Lifetime lifetime, [NotNull] string name)
    {
      JetDispatcher dispatcher = null;
      var thread = new Thread(() =>
      {
        ourCurrent = dispatcher;
        DispatcherLoop.Run(dispatcher.myQueue);
      }) { Name = name, IsBackground = true };
      dispatcher = new JetDispatcher(thread);
      lifetime.AddAction(dispatcher.myQueue.CompleteAdding);
      thread.Start();
      return dispatcher;
    }

    /// <summary>Runs the work queued for the calling thread's dispatcher for the given time.</summary>
    public static void Run(TimeSpan time)
    {
      if (WpfHost.Loads)
      {
        DispatcherLoop.RunDispatcher(time);
        return;
      }
      var queue = CurrentDispatcher.myQueue;
      var until = DateTime.UtcNow + time;
      for (var left = time; left > TimeSpan.Zero; left = until - DateTime.UtcNow)
        if (queue.TryTake(out var action, left))
          action();
    }
  }
}
