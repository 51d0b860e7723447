// Stand-in for the platform's check of the actions' availability off the main thread: the data rules are worked out before the actions ask.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Handlers;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.ActionSystem.ActionBar
{
  public abstract class ActionsAsyncAvailability
  {
    protected readonly IShellLocks myLocks;

    protected ActionsAsyncAvailability([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] IActionManager actionManager,
      [NotNull] RequirementsManager requirementsManager, [NotNull] DataContexts dataContexts)
    {
      myLocks = locks;
    }

    protected abstract void PrecalculateAllDataRules([NotNull] IDataContext context);
  }
}
