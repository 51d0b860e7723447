// Stand-in for the platform's search scope with the name the user sees.
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public class NamedSearchDomain
  {
    public NamedSearchDomain([NotNull] ISearchDomain domain, [NotNull] string name)
    {
      Domain = domain;
      Name = name;
    }

    [NotNull] public ISearchDomain Domain { get; }
    [NotNull] public ISearchDomain SearchDomain => Domain;
    [NotNull] public string Name { get; }
  }
}
