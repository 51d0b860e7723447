namespace JetBrains.DotPeek.ContextSearches
{
  using System.Collections.Generic;
  using JetBrains.Application;
  using JetBrains.Application.DataContext;
  using JetBrains.Application.Parts;
  using JetBrains.Application.Settings;
  using JetBrains.ReSharper.ExternalSources.Utils;
  using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
  using JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced;
  using JetBrains.ReSharper.Psi;
  using JetBrains.ReSharper.Psi.Search;

  [ShellFeaturePart(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekFindUsagesAdvancedContextSearch : FindUsagesAdvancedContextSearch
  {
    private readonly ISettingsStore mySettingsStore;

    public DotPeekFindUsagesAdvancedContextSearch(ISettingsStore settingsStore, IAdvancedSearchingHost environment)
      : base(environment)
    {
      mySettingsStore = settingsStore;
    }

    protected override SearchDeclaredElementUsagesRequest CreateUsagesSearchRequest(IDataContext context,
      ICollection<DeclaredElementInstance> elements,
      ICollection<DeclaredElementInstance> initialTargets,
      ISearchDomain searchDomain)
    {
      // A null result from the dialog produces a null request; the searchDomain argument is not
      // used, because the domain comes from the dialog result.
      var info = Host.ExecuteWithDialog(context, elements);
      if (info == null) return null;

      // The compiler-generated setting is read once, when the request is created, so a later
      // change to the setting does not affect this request.
      return new DotPeekSearchDeclaredElementUsagesRequest(
        info.Elements, initialTargets, info.Pattern, info.Domain,
        DecompilerSettingsUtil.GetShowCompilerGeneratedCode(mySettingsStore));
    }
  }
}
