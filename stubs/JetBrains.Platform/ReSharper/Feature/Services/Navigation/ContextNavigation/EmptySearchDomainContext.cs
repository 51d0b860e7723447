// Stand-in for the platform's search scopes of a context that has none.
namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public class EmptySearchDomainContext : ISearchDomainContext
  {
    public static readonly EmptySearchDomainContext Instance = new EmptySearchDomainContext();

    public NamedSearchDomain GetDefaultDomain(bool sourcesOnly = false) => null;

    public NamedSearchDomain[] GetUserSelectableVariants(bool sourcesOnly = false) => new NamedSearchDomain[0];
  }
}
