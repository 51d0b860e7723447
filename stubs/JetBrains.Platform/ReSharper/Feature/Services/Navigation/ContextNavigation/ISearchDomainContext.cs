// Stand-in for the platform's search scopes offered in a data context: a default and those the user may choose.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public interface ISearchDomainContext
  {
    [CanBeNull] NamedSearchDomain GetDefaultDomain(bool sourcesOnly = false);

    [NotNull] NamedSearchDomain[] GetUserSelectableVariants(bool sourcesOnly = false);
  }
}
