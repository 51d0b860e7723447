// Stand-in for the platform's finder of data rules: the rules that a WPF element and its parents give.
using System.Collections.Generic;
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

    /// <summary>Raises the data-rules event on the element; what it and its parents add is the context.</summary>
    [NotNull]
    public IDataContext FindDataRulesInControl([CanBeNull] DependencyObject element)
    {
      var args = new GetDataRulesEventArgs();
      (element as UIElement)?.RaiseEvent(args);
      return args.DataRules;
    }
  }
}
