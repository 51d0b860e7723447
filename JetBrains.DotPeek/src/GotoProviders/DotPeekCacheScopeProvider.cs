/*
 * Makes every goto search use the full library symbol scope, whatever navigation scope is passed
 * in, by always returning LibrarySymbolScope.FULL.
 */
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.GotoProviders
{
  [SolutionComponent]
  public class DotPeekCacheScopeProvider : ReSharperCacheScopeProvider
  {
    public override LibrarySymbolScope GetCacheScope(INavigationScope scope)
    {
      return LibrarySymbolScope.FULL;
    }
  }
}
