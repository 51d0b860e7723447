// Stand-in for the platform's choice of the libraries that a goto search looks into.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI
{
  [SolutionComponent]
  public class ReSharperCacheScopeProvider
  {
    /// <summary>The solution's code and what it references.</summary>
    public virtual LibrarySymbolScope GetCacheScope([NotNull] INavigationScope scope) => LibrarySymbolScope.REFERENCED;
  }
}
