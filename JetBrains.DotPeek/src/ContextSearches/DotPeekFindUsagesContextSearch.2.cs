namespace JetBrains.DotPeek.ContextSearches
{
  using System.Collections.Generic;
  using JetBrains.Application;
  using JetBrains.Application.DataContext;
  using JetBrains.Application.Parts;
  using JetBrains.Application.Settings;
  using JetBrains.ReSharper.ExternalSources.Utils;
  using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
  using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
  using JetBrains.ReSharper.Psi;
  using JetBrains.ReSharper.Psi.Search;

  [ShellFeaturePart(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekFindUsagesContextSearch : FindUsagesContextSearch
  {
    private readonly ISettingsStore mySettingsStore;
    /// <summary>
    /// Used only to decide applicability; it is never asked to search.
    /// </summary>
    private readonly FindCompiledParameterUsagesContextSearch myCompiledParameterSearch;

    public DotPeekFindUsagesContextSearch(ISettingsStore mySettingsStore,
      FindCompiledParameterUsagesContextSearch myCompiledParameterSearch)
    {
      this.mySettingsStore = mySettingsStore;
      this.myCompiledParameterSearch = myCompiledParameterSearch;
    }

    public override bool IsContextApplicable(IDataContext dataContext)
    {
      // Both checks must hold, so a context claimed by the compiled-parameter search is never also
      // claimed here.
      return base.IsContextApplicable(dataContext) && !myCompiledParameterSearch.IsContextApplicable(dataContext);
    }

    protected override SearchDeclaredElementUsagesRequest CreateUsagesSearchRequest(IDataContext context, ICollection<DeclaredElementInstance> elements,
      ICollection<DeclaredElementInstance> initialTargets, ISearchDomain searchDomain)
    {
      // The pattern is always usages plus related elements plus late-bound references, whatever
      // the context. The setting is read at creation, so each request keeps the value current at
      // that moment.
      return new DotPeekSearchDeclaredElementUsagesRequest(
        elements, initialTargets, SearchPattern.FIND_USAGES | SearchPattern.FIND_RELATED_ELEMENTS | SearchPattern.FIND_LATEBOUND_REFERENCES, searchDomain,
        DecompilerSettingsUtil.GetShowCompilerGeneratedCode(mySettingsStore));
    }
  }
}
