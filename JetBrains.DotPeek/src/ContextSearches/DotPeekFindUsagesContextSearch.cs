/*
 * Supplies the usage search for declared elements and swaps in a request that can hide
 * compiler-generated results. The constructor gets a live property for the show-compiler-generated
 * setting, and each new request copies its current value, so changing the setting only affects
 * searches started afterwards.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.DotPeek.ContextSearches
{
  [ShellFeaturePart]
  public class DotPeekFindUsagesContextSearch : FindUsagesContextSearch
  {
    private readonly FindCompiledParameterUsagesContextSearch myCompiledParameterSearch;

    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekFindUsagesContextSearch(Lifetime lifetime,
      ISettingsStore settingsStore,
      FindCompiledParameterUsagesContextSearch compiledParameterSearch)
    {
      myCompiledParameterSearch = compiledParameterSearch;
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }

    public override bool IsContextApplicable(IDataContext dataContext)
    {
      // This search yields to the compiled parameter search. When that search applies to the same
      // context, this one steps aside so that both are not offered together.
      return base.IsContextApplicable(dataContext) && !myCompiledParameterSearch.IsContextApplicable(dataContext);
    }

    protected override SearchDeclaredElementUsagesRequest CreateSearchRequest(IDataContext context,
      ICollection<DeclaredElementInstance> elements, ICollection<DeclaredElementInstance> initialTargets,
      ISearchDomain searchDomain)
    {
      // The flag is read at this moment and passed by value to the request.
      return new DotPeekSearchDeclaredElementUsagesRequest(elements, initialTargets, SearchPattern.FIND_USAGES,
        searchDomain, myShowCompilerGeneratedCode.Value);
    }
  }
}
