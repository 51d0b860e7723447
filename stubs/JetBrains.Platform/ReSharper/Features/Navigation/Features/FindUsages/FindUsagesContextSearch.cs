// Stand-in for the platform's Find Usages context search: the declared element that the context holds, searched over the
// context's default search scope.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  /// <summary>
  /// Searches the context's declared element, as both elements and initial targets, over its
  /// default search domain through a derived request; null when either is missing.
  /// </summary>
  public abstract class FindUsagesContextSearch : IContextSearch
  {
    public virtual bool IsContextApplicable([NotNull] IDataContext dataContext) => dataContext.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT) != null;

    [CanBeNull]
    public SearchRequest CreateSearchRequest([NotNull] IDataContext context)
    {
      var element = context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT);
      var domain = SearchDomainContextUtil.GetSearchDomainContext(context).GetDefaultDomain()?.SearchDomain;
      if (element == null || domain == null) return null;
      var elements = new[] { new DeclaredElementInstance(element) };
      return CreateSearchRequest(context, elements, elements, domain);
    }

    [CanBeNull] protected abstract SearchDeclaredElementUsagesRequest CreateSearchRequest([NotNull] IDataContext context, [NotNull] ICollection<DeclaredElementInstance> elements,
      [NotNull] ICollection<DeclaredElementInstance> initialTargets, [NotNull] ISearchDomain searchDomain);
  }
}
