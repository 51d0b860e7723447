// Stand-in for the platform's key of the search scopes in a data context.
using JetBrains.Application.DataContext;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public static class SearchDomainContextUtil
  {
    public static readonly DataConstant<ISearchDomainContext> SearchDomainContextDataConstant = new DataConstant<ISearchDomainContext>("SearchDomainContext");

    /// <summary>The search scopes of the context; none when it offers none.</summary>
    public static ISearchDomainContext GetSearchDomainContext(IDataContext dataContext)
      => dataContext.GetData(SearchDomainContextDataConstant) ?? EmptySearchDomainContext.Instance;
  }
}
