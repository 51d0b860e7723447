// Stand-in for the platform's finder of data rules: the rules that a WPF element and its parents give, before the registered ones.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.UI.Avalon.DataContext;

namespace JetBrains.Application.DataContext
{
  public class DataRulesFinder
  {
    [CanBeNull] private readonly DataContexts myOwner;

    public DataRulesFinder([CanBeNull] DataContexts owner = null) { myOwner = owner; }

    /// <summary>The data rules registered with the data contexts now.</summary>
    [NotNull]
    public IEnumerable<DataRule> FindActiveDataRules() => myOwner?.Rules ?? new DataRule[0];

    /// <summary>Raises the data-rules event on the element; what it and its parents add comes first in the context, then the registered rules.</summary>
    [NotNull]
    public IDataContext FindDataRulesInControl([CanBeNull] DependencyObject element)
    {
      var args = new GetDataRulesEventArgs();
      (element as UIElement)?.RaiseEvent(args);
      return myOwner?.CreateWithControlRules(args.DataRules.ToArray()) ?? args.DataRules;
    }
  }
}
