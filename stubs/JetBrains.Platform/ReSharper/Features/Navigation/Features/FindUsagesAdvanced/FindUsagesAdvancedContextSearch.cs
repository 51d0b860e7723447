// Stand-in for the platform's advanced Find Usages context search, whose options come from a dialog.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced.Core;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced
{
  /// <summary>
  /// Keeps the given dialog host for derived searches, which build usage requests from elements,
  /// initial targets and a domain.
  /// </summary>
  public abstract class FindUsagesAdvancedContextSearch
  {
    protected FindUsagesAdvancedContextSearch([NotNull] IAdvancedSearchingHost host) { Host = host; }

    [NotNull] protected IAdvancedSearchingHost Host { get; }

    [CanBeNull] protected abstract SearchDeclaredElementUsagesRequest CreateSearchRequest([NotNull] IDataContext context, [NotNull] ICollection<DeclaredElementInstance> elements,
      [NotNull] ICollection<DeclaredElementInstance> initialTargets, [NotNull] ISearchDomain searchDomain);
  }
}
