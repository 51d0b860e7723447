// Stand-in for the platform's data rules: named ways to get a data constant's value, the first that gives one wins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  /// <summary>Starts a list of data rules with its first rule.</summary>
  public static class DataRules
  {
    [NotNull]
    public static DataRuleList AddRule<T>([NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] Func<IDataContext, T> rule) where T : class
      => new DataRuleList().AddRule(name, constant, rule);
  }

  /// <summary>A list of data rules, and the context that they make.</summary>
  public class DataRuleList : IDataContext, IEnumerable<IDataRule>
  {
    private readonly List<IDataRule> myRules = new List<IDataRule>();

    public DataRuleList AddRule<T>([NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] Func<IDataContext, T> rule) where T : class
    {
      myRules.Add(new DataRule(constant, rule));
      return this;
    }

    public DataRuleList AddRule<T>([NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] T value) where T : class
      => AddRule(name, constant, context => value);

    public void AddRange([NotNull] IEnumerable<IDataRule> rules) => myRules.AddRange(rules);

    public T GetData<T>(DataConstant<T> constant) where T : class
      => myRules.Where(r => r.Constant == constant).Select(r => r.Evaluate(this) as T).FirstOrDefault(value => value != null);

    public IEnumerator<IDataRule> GetEnumerator() => myRules.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
