/*
 * Inheritors search that builds DotPeekSearchInheritorsRequest instances so that their results can
 * drop compiler-generated code. The setting is kept as a lazily created property bound to the
 * component's lifetime, and its current value is copied into each new request.
 */
namespace JetBrains.DotPeek.ContextSearches
{
  using JetBrains.Application;
  using JetBrains.Application.DataContext;
  using JetBrains.Application.Parts;
  using JetBrains.Application.Settings;
  using JetBrains.Application.Threading;
  using JetBrains.DataFlow;
  using JetBrains.Lifetimes;
  using JetBrains.ReSharper.ExternalSources.Utils;
  using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
  using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
  using JetBrains.ReSharper.Psi;
  using JetBrains.Util.Concurrency;

  [ShellFeaturePart(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekInheritorsContextSearch : InheritorsContextSearch
  {
    /// <summary>
    /// Created on first GetValue; the property's current Value is read on every request, so a
    /// changed setting applies to later searches.
    /// </summary>
    private readonly LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;

    public DotPeekInheritorsContextSearch(Lifetime lifetime, ISettingsStore settingsStore, IThreading threading)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, threading);
    }

    protected override SearchRequest CreateSearchRequestInternal(IDataContext dataContext, DeclaredElementInstance declaredElementInstance)
    {
      // The domain is the default domain of the data context's search-domain context; the flag is
      // taken from the property at this moment.
      return new DotPeekSearchInheritorsRequest(declaredElementInstance,
        SearchDomainContextUtil.GetSearchDomainContext(dataContext).GetDefaultDomain(false).SearchDomain, myShowCompilerGeneratedCode.GetValue().Value);
    }
  }
}
