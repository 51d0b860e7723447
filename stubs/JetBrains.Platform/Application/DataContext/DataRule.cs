// Stand-in for the platform's data rule: gives its data constant's value in a data context.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public class DataRule
  {
    private readonly Func<IDataContext, object> myRule;

    public DataRule([NotNull] Func<IDataContext, object> rule) { myRule = rule; }

    [CanBeNull] public object Evaluate([NotNull] IDataContext context) => myRule(context);
  }
}
