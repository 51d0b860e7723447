// Stand-in for the platform's data rule: how to get the value of one data constant in a context.
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public interface IDataRule
  {
    [CanBeNull] IDataConstant Constant { get; }

    [CanBeNull] object Evaluate([NotNull] IDataContext context);
  }
}
