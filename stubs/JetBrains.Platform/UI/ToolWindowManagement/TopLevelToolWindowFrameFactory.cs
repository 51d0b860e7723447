// Stand-in for the platform's factory of top-level tool window frames.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.UI.ToolWindowManagement
{
  public abstract class TopLevelToolWindowFrameFactory
  {
    /// <summary>
    /// This stub's constructor ignores its lifetime and locks.
    /// </summary>
    protected TopLevelToolWindowFrameFactory([NotNull] Lifetime lifetime, [NotNull] IShellLocks locks) { }

    [NotNull] public abstract TopLevelToolWindowFrameBase CreateTopLevelFrame([NotNull] Lifetime lifetime, [NotNull] ToolWindowDescriptor toolWindowDescriptor);

    public abstract bool IsFrameRequired([NotNull] ToolWindowDescriptor toolWindowDescriptor);
  }
}
