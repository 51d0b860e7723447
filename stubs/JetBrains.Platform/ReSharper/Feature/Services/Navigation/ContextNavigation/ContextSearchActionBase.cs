// Stand-in for the platform's base of the actions that run the first of the shell's context searches of a kind that applies to
// the context; what it finds is shown by the solution's find results browser where WPF loads.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;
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

    /// <summary>What the search last run found, as the Find Results window lists it.</summary>
    [CanBeNull] public OccurrenceBrowserDescriptor Results { get; private set; }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => mySearches.Any(search => search.IsContextApplicable(context));

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var request = mySearches.First(search => search.IsContextApplicable(context)).CreateSearchRequest(context);
      Occurrences = request?.Search(NullProgressIndicator.Instance);
      Results = request == null ? null : new OccurrenceBrowserDescriptor(request.Solution, Occurrences);
      if (Results != null && WpfHost.Loads) FindResultsBrowser.ShowResults(Results);
    }
  }
}
