// Stand-in for the platform's reentrancy guard: runs work on the main thread, one piece at a time.
using System;
using System.Threading;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Threading
{
  public class ReentrancyGuard
  {
    private readonly IShellLocks myLocks;
    private int myExecuting;

    public ReentrancyGuard(IShellLocks locks)
    {
      myLocks = locks;
      Dispatcher = new JetDispatcher(locks);
    }

    public JetDispatcher Dispatcher { get; }

    public bool IsExecuting => myExecuting > 0;

    /// <summary>Throws unless the caller runs under the guard.</summary>
    public void AssertGuarded()
    {
      if (!IsExecuting) throw new InvalidOperationException("Not under the reentrancy guard");
    }

    /// <summary>Runs the action under the guard: now when on the main thread, else on it, waiting until it is done.</summary>
    public void Execute(string name, Action action)
    {
      if (!Dispatcher.CheckAccess())
      {
        using (var done = new ManualResetEventSlim())
        {
          myLocks.Queue(Lifetime.Eternal, name, () => { try { Execute(name, action); } finally { done.Set(); } });
          done.Wait();
        }
        return;
      }
      myExecuting++;
      try { action(); }
      finally { myExecuting--; }
    }

    /// <summary>Runs the action under the guard now when on the main thread, else later on it, without waiting.</summary>
    public void ExecuteOrQueue(string name, Action action)
    {
      if (Dispatcher.CheckAccess()) Execute(name, action);
      else myLocks.Queue(Lifetime.Eternal, name, () => Execute(name, action));
    }

    /// <summary>Runs the action under the guard later on the main thread.</summary>
    public void Queue(string name, Action action) => myLocks.Queue(Lifetime.Eternal, name, () => Execute(name, action));

    public void ExecuteOrQueueEx(string name, Action action) => ExecuteOrQueue(name, action);

    /// <summary>Runs the action when on the main thread and not already inside the guard; false when it did not run.</summary>
    public bool TryExecute(string name, Action action)
    {
      if (!Dispatcher.CheckAccess() || IsExecuting) return false;
      Execute(name, action);
      return true;
    }
  }
}
