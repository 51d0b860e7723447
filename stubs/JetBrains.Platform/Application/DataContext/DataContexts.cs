// Stand-in for the platform's data contexts: data contexts made of the data rules registered while their lifetimes last.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.DataContext
{
  [ShellComponent]
  public class DataContexts
  {
    private readonly List<KeyValuePair<object, Func<IDataContext, object>>> myRules = new List<KeyValuePair<object, Func<IDataContext, object>>>();

    public DataContexts() { FindDataRules = new DataRulesFinder(this); }

    [NotNull] public DataRulesFinder FindDataRules { get; }

    /// <summary>The rules registered now, each with its data constant.</summary>
    [NotNull]
    internal DataRule[] Rules { get { lock (myRules) return myRules.Select(r => new DataRule((IDataConstant) r.Key, r.Value)).ToArray(); } }

    public void RegisterDataRule<T>([NotNull] Lifetime lifetime, [NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] Func<IDataContext, T> rule) where T : class
    {
      var item = new KeyValuePair<object, Func<IDataContext, object>>(constant, rule);
      lock (myRules) myRules.Add(item);
      lifetime.AddAction(() => { lock (myRules) myRules.Remove(item); });
    }

    /// <summary>The stand-in has no focused control: the context holds what the data rules give.</summary>
    [NotNull]
    public IDataContext CreateOnActiveControl([NotNull] Lifetime lifetime) => new RulesDataContext(this);

    /// <summary>The stand-in has no selection either: the context holds what the data rules give.</summary>
    [NotNull]
    public IDataContext CreateOnSelection([NotNull] Lifetime lifetime) => new RulesDataContext(this);

    private class RulesDataContext : IDataContext
    {
      private readonly DataContexts myOwner;
      public RulesDataContext(DataContexts owner) { myOwner = owner; }

      public T GetData<T>(DataConstant<T> constant) where T : class
      {
        Func<IDataContext, object>[] rules;
        lock (myOwner.myRules) rules = myOwner.myRules.Where(r => r.Key == constant).Select(r => r.Value).ToArray();
        return rules.Select(rule => rule(this) as T).FirstOrDefault(value => value != null);
      }
    }
  }
}
