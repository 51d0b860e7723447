/*
 * Replaces the action bar's async availability component so that data-rule precalculation
 * evaluates every active find data rule against the given context while a read lock is held.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Handlers;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.ReSharper
{
	[ShellComponent]
	public class DotPeekActionsAsyncAvailability : Application.UI.ActionSystem.ActionBar.ActionsAsyncAvailability
	{
		private readonly DataContexts myDataContexts;

		public DotPeekActionsAsyncAvailability(IShellLocks locks, Lifetime lifetime, IActionManager actionManager,
			RequirementsManager requirementsManager, DataContexts dataContexts, DataContexts dataContexts1)
			: base(locks, lifetime, actionManager, requirementsManager, dataContexts)
		{
			// The second DataContexts argument is the one kept and used for rule lookup; the first
			// one goes to the base class.
			myDataContexts = dataContexts1;
		}

		protected override void PrecalculateAllDataRules(IDataContext context)
		{
			// myLocks comes from the base class; the read lock is held across the whole loop, so
			// all rules evaluate under one lock.
			using (myLocks.UsingReadLock())
			{
				var rules = myDataContexts.FindDataRules.FindActiveDataRules();
				foreach (var rule in rules)
					rule.Evaluate(context);
			}
		}
	}
}
