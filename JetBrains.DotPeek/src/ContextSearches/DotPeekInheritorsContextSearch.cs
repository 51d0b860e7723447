/*
 * Supplies the inheritor search and creates requests that carry the current value of the
 * show-compiler-generated setting, which is read from a live property held for the component's
 * lifetime.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ContextSearches
{
  [ShellFeaturePart]
  public class DotPeekInheritorsContextSearch : InheritorsContextSearch
  {
    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekInheritorsContextSearch(Lifetime lifetime, ISettingsStore settingsStore)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }

    protected override SearchRequest CreateSearchRequestInternal(IDataContext dataContext,
      DeclaredElementInstance declaredElementInstance)
    {
      // The search runs over the default domain of the data context's search domain context. The
      // setting is read now, so later changes only affect new searches.
      return new DotPeekSearchInheritorsRequest(declaredElementInstance,
        SearchDomainContextUtil.GetSearchDomainContext(dataContext).GetDefaultDomain(false).SearchDomain,
        myShowCompilerGeneratedCode.Value);
    }
  }
}
