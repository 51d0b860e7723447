// Stand-in for the platform's "Find Usages" action, an action the program binds a shortcut to: the first of the shell's Find
// Usages context searches that applies to the context searches; the find results window (WPF) would show what it found.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Util;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  [Action("Find Usages")]
  public class FindUsagesAction : IExecutableAction
  {
    private readonly IEnumerable<FindUsagesContextSearch> mySearches;

    public FindUsagesAction([NotNull] IEnumerable<FindUsagesContextSearch> searches)
    {
      mySearches = searches;
    }

    /// <summary>What the search last run found.</summary>
    [CanBeNull] public ICollection<IOccurrence> Occurrences { get; private set; }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => mySearches.Any(search => search.IsContextApplicable(context));

    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => Occurrences = mySearches.First(search => search.IsContextApplicable(context)).CreateSearchRequest(context)?.Search(NullProgressIndicator.Instance);
  }
}
