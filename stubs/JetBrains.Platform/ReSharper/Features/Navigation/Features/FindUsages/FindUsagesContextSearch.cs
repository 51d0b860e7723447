// Stand-in for the platform's Find Usages context search of the elements at hand.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  public abstract class FindUsagesContextSearch
  {
    /// <summary>The context holds no declared element here: no editor or tree offers one.</summary>
    public virtual bool IsContextApplicable([NotNull] IDataContext dataContext) => false;

    [CanBeNull] protected abstract SearchDeclaredElementUsagesRequest CreateSearchRequest([NotNull] IDataContext context, [NotNull] ICollection<DeclaredElementInstance> elements,
      [NotNull] ICollection<DeclaredElementInstance> initialTargets, [NotNull] ISearchDomain searchDomain);
  }
}
