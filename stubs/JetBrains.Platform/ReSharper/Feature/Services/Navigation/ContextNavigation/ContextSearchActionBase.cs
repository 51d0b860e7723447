// Stand-in for the platform's base of the actions that run the first of the shell's context searches of a kind that applies to
// the context; the find results window (WPF) would show what it found.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public abstract class ContextSearchActionBase<TSearch> : IExecutableAction where TSearch : IContextSearch
  {
    private readonly IEnumerable<TSearch> mySearches;

    protected ContextSearchActionBase([NotNull] IEnumerable<TSearch> searches)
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
