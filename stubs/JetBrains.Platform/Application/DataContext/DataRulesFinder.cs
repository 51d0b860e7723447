// Stand-in for the platform's finder of data rules: the rules that a WPF element, its content and its parents give, before the
// registered ones.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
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

    /// <summary>
    /// Raises the data-rules event on the element's content (a content control's, down to the innermost: a document window's
    /// editor), from where it bubbles through the element and its parents; what they add comes first in the context, then
    /// the registered rules.
    /// </summary>
    [NotNull]
    public IDataContext FindDataRulesInControl([CanBeNull] DependencyObject element)
    {
      var args = new GetDataRulesEventArgs();
      while (element is ContentControl control && control.Content is UIElement content)
        element = content;
      (element as UIElement)?.RaiseEvent(args);
      return myOwner?.CreateWithControlRules(args.DataRules.ToArray()) ?? args.DataRules;
    }
  }
}
