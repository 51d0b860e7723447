// Stand-in for the platform's source of data rules, such as a panel that tells what is selected in it.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public interface IDataRuleProvider
  {
    [NotNull] IEnumerable<IDataRule> GetDataRules();
  }
}
