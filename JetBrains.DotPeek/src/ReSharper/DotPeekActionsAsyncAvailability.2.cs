/*
 * Replaces the shell's asynchronous action-availability component with one whose precalculation
 * step evaluates every active data rule against the given data context. The data-context registry
 * is injected lazily. It is resolved only when precalculation first runs, not when the component
 * is built.
 */
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.DataContext;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Handlers;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Handlers.AvailabilityCheckers;
using JetBrains.Application.UI.ActionsRevised.Handlers;
using JetBrains.Lifetimes;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekActionsAsyncAvailability : Application.UI.ActionSystem.ActionBar.ActionsAsyncAvailability
  {
    private readonly ILazy<DataContexts> di;

    public DotPeekActionsAsyncAvailability(
      IShellLocks locks,
      Lifetime lifetime,
      ILazy<IActionHandlers> handlers,
      ILazy<RequirementsManager> requirementsManager,
      ILazy<DataContexts> dataContexts)
      : base(lifetime, locks, handlers, requirementsManager)
    {
      this.di = dataContexts;
    }

    protected override void PrecalculateAllDataRules(IDataContext context)
    {
      // The read lock covers the whole loop, so all active rules are evaluated in one locked pass
      // rather than one lock per rule.
      using (myLocks.UsingReadLock())
      {
        // Evaluate is called only for its effect on the context; its results are not collected
        // here.
        foreach (var dataRule in di.Value.FindDataRules.FindActiveDataRules())
          dataRule.Evaluate(context);
      }
    }
  }
}
