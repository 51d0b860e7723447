// Stand-in for the platform's data rule: gives its data constant's value in a data context.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public class DataRule : IDataRule
  {
    private readonly Func<IDataContext, object> myRule;

    public DataRule([NotNull] Func<IDataContext, object> rule) : this(null, rule) { }

    public DataRule([CanBeNull] IDataConstant constant, [NotNull] Func<IDataContext, object> rule)
    {
      Constant = constant;
      myRule = rule;
    }

    public IDataConstant Constant { get; }

    [CanBeNull] public object Evaluate([NotNull] IDataContext context) => myRule(context);
  }
}
