// Stand-in for the platform's dispatcher: the main thread of the shell locks.
using JetBrains.Annotations;
using JetBrains.Application.Threading;

namespace JetBrains.Threading
{
  public class JetDispatcher
  {
    private readonly IShellLocks myLocks;

    public JetDispatcher([NotNull] IShellLocks locks) { myLocks = locks; }

    public void AssertAccess() => myLocks.AssertMainThread();
  }
}
