// Stand-in for the platform's dispatcher of the main thread: tells whether the caller is on it.
using JetBrains.Application.Threading;

namespace JetBrains.Threading
{
  public class JetDispatcher
  {
    private readonly IShellLocks myLocks;

    public JetDispatcher(IShellLocks locks) { myLocks = locks; }

    public bool CheckAccess() => myLocks.IsOnMainThread();

    public void AssertAccess() => myLocks.AssertMainThread();
  }
}
