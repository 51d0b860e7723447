// Stand-in for the platform's shell locks: one main thread runs a queue of work; a reader-writer lock guards the model.
using System;
using System.Collections.Concurrent;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Threading
{
  public interface IShellLocks : IThreading
  {
    void QueueReadLock([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action);

    void ExecuteOrQueueReadLock([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] Action action);

    void ExecuteWithReadLock([NotNull] Action action);

    /// <summary>Queues the action on the main thread at each interval while the lifetime lasts.</summary>
    void QueueRecurring([NotNull] Lifetime lifetime, [NotNull] string name, TimeSpan interval, [NotNull] Action action);

    [NotNull] IDisposable UsingReadLock();

    [NotNull] IDisposable UsingWriteLock();

    bool IsOnMainThread();

    void AssertMainThread();
  }

  public class ShellLocks : IShellLocks, IThreading
  {
    private readonly BlockingCollection<Action> myQueue = new BlockingCollection<Action>();
    private readonly ReaderWriterLockSlim myLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private Thread myMainThread = Thread.CurrentThread;

    public ShellLocks()
    {
      ReentrancyGuard = new ReentrancyGuard(this);
      Tasks = new TaskHost(this);
      // The thread that makes the shell locks is the main thread: work for its dispatcher goes to their queue.
      Dispatcher.MakeCurrent();
    }

    public JetDispatcher Dispatcher => ReentrancyGuard.Dispatcher;

    public ReentrancyGuard ReentrancyGuard { get; }

    public GroupingEventHost GroupingEvents => new GroupingEventHost(this);

    public ITaskHost Tasks { get; }

    /// <summary>Work queued once the main loop has stopped, at shutdown, is dropped.</summary>
    public void QueueRecurring(Lifetime lifetime, string name, TimeSpan interval, Action action)
    {
      var timer = new System.Threading.Timer(_ => Queue(lifetime, name, action), null, interval, interval);
      lifetime.AddAction(timer.Dispose);
    }

    public void Queue(Lifetime lifetime, string name, Action action)
    {
      if (myQueue.IsAddingCompleted) return;
      myQueue.Add(() =>
      {
        if (lifetime.IsTerminated) return;
        try { action(); }
        catch (Exception ex) { Logger.LogException("Queued action " + name + " failed", ex); }
      });
    }

    public void ExecuteOrQueue(Lifetime lifetime, string name, Action action)
    {
      if (IsOnMainThread() && !lifetime.IsTerminated) action();
      else Queue(lifetime, name, action);
    }

    public void QueueReadLock(Lifetime lifetime, string name, Action action) => Queue(lifetime, name, () => ExecuteWithReadLock(action));

    public void ExecuteOrQueueReadLock(Lifetime lifetime, string name, Action action) => ExecuteOrQueue(lifetime, name, () => ExecuteWithReadLock(action));

    public void ExecuteWithReadLock(Action action)
    {
      using (UsingReadLock()) action();
    }

    public IDisposable UsingReadLock()
    {
      if (myLock.IsWriteLockHeld) return Disposable.Empty;
      myLock.EnterReadLock();
      return Disposable.CreateAction(myLock.ExitReadLock);
    }

    public IDisposable UsingWriteLock()
    {
      myLock.EnterWriteLock();
      return Disposable.CreateAction(myLock.ExitWriteLock);
    }

    public bool IsOnMainThread() => Thread.CurrentThread == myMainThread;

    public void AssertMainThread()
    {
      if (!IsOnMainThread()) Logger.LogError("Not on the main thread: " + Thread.CurrentThread.Name);
    }

    /// <summary>Makes the calling thread the main thread and runs the queue on it until <see cref="Stop"/>; where WPF loads, through its dispatcher.</summary>
    public void Run()
    {
      myMainThread = Thread.CurrentThread;
      DispatcherLoop.Run(myQueue);
    }

    public void Stop() => myQueue.CompleteAdding();
  }
}

namespace JetBrains.Util
{
  public static class Disposable
  {
    private class ActionDisposable : IDisposable
    {
      private Action myAction;
      public ActionDisposable(Action action) { myAction = action; }
      public void Dispose() => Interlocked.Exchange(ref myAction, null)?.Invoke();
    }

    [NotNull] public static readonly IDisposable Empty = new ActionDisposable(null);

    [NotNull] public static IDisposable CreateAction([NotNull] Action action) => new ActionDisposable(action);
  }
}
