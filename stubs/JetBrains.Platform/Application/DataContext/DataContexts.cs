// Stand-in for the platform's data contexts: data contexts made of the data rules of the focused control and its parents
// (where WPF loads), then of those registered while their lifetimes last.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;

namespace JetBrains.Application.DataContext
{
  [ShellComponent]
  public class DataContexts
  {
    private readonly List<DataRule> myRules = new List<DataRule>();

    public DataContexts() { FindDataRules = new DataRulesFinder(this); }

    [NotNull] public DataRulesFinder FindDataRules { get; }

    /// <summary>The rules registered now, each with its data constant.</summary>
    [NotNull]
    internal DataRule[] Rules { get { lock (myRules) return myRules.ToArray(); } }

    public void RegisterDataRule<T>([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] Func<IDataContext, T> rule) where T : class
    {
      var item = new DataRule(constant, rule);
      lock (myRules) myRules.Add(item);
      lifetime.AddAction(() => { lock (myRules) myRules.Remove(item); });
    }

    /// <summary>Registers the rule that gives a context's one element, when its elements are one.</summary>
    internal void RegisterTheOneElementRule<T, TElements>([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] DataConstant<T> constant,
      [NotNull] DataConstant<TElements> elements) where T : class where TElements : class, ICollection<T>
      => RegisterDataRule(lifetime, name, constant, context => context.GetData(elements) is TElements all && all.Count == 1 ? all.Single() : null);

    /// <summary>
    /// The rules that the focused control and its parents give, taken now, come first (where WPF loads; under Mono there is no
    /// focused control), then those registered.
    /// </summary>
    [NotNull]
    public IDataContext CreateOnActiveControl([NotNull] Lifetime lifetime) => WpfHost.Loads ? FocusedControlContext() : CreateWithControlRules(new IDataRule[0]);

    /// <summary>The selection is that of the focused control: the context is the one on the active control.</summary>
    [NotNull]
    public IDataContext CreateOnSelection([NotNull] Lifetime lifetime) => CreateOnActiveControl(lifetime);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IDataContext FocusedControlContext() => FindDataRules.FindDataRulesInControl(Keyboard.FocusedElement as DependencyObject);

    /// <summary>A context of a control's rules, then of those registered.</summary>
    [NotNull]
    internal IDataContext CreateWithControlRules([NotNull] IDataRule[] controlRules) => new RulesDataContext(this, controlRules);

    private class RulesDataContext : IDataContext
    {
      private readonly DataContexts myOwner;
      private readonly IDataRule[] myControlRules;
      public RulesDataContext(DataContexts owner, IDataRule[] controlRules) { myOwner = owner; myControlRules = controlRules; }

      public T GetData<T>(DataConstant<T> constant) where T : class
      {
        return myControlRules.Concat(myOwner.Rules).Where(r => r.Constant == constant).Select(rule => rule.Evaluate(this) as T).FirstOrDefault(value => value != null);
      }
    }
  }
}
