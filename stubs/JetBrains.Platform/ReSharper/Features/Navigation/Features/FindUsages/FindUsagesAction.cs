// Stand-in for the platform's "Find Usages" action, an action the program binds a shortcut to: the first of the shell's Find
// Usages context searches that applies to the context searches.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  [Action("Find Usages")]
  public class FindUsagesAction : ContextSearchActionBase<FindUsagesContextSearch>
  {
    public FindUsagesAction([NotNull] IEnumerable<FindUsagesContextSearch> searches) : base(searches) { }
  }
}
