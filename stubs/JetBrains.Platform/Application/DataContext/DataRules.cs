// Stand-in for the platform's data rules: named ways to get a data constant's value, the first that gives one wins.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public class DataRules : IDataContext
  {
    private readonly List<KeyValuePair<object, Func<IDataContext, object>>> myRules = new List<KeyValuePair<object, Func<IDataContext, object>>>();

    public void AddRule<T>([NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] Func<IDataContext, T> rule) where T : class
      => myRules.Add(new KeyValuePair<object, Func<IDataContext, object>>(constant, rule));

    public void AddRule<T>([NotNull] string name, [NotNull] DataConstant<T> constant, [NotNull] T value) where T : class
      => AddRule(name, constant, context => value);

    public T GetData<T>(DataConstant<T> constant) where T : class
      => myRules.Where(r => r.Key == constant).Select(r => r.Value(this) as T).FirstOrDefault(value => value != null);
  }
}
