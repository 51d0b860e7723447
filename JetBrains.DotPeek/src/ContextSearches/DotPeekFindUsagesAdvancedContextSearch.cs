/*
 * Advanced find-usages search that shows the search dialog for the selected elements. It turns the
 * dialog's answer into a request that carries the current value of the compiler-generated-code
 * setting.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced.Core;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.DotPeek.ContextSearches
{
  [ShellFeaturePart]
  public class DotPeekFindUsagesAdvancedContextSearch : FindUsagesAdvancedContextSearch
  {
    /// <summary>
    /// Live settings property bound to the injected lifetime; its value is read again each time a
    /// request is made.
    /// </summary>
    readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekFindUsagesAdvancedContextSearch(Lifetime lifetime, ISettingsStore settingsStore, IAdvancedSearchingHost environment)
      : base(environment)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }
    
    protected override SearchDeclaredElementUsagesRequest CreateSearchRequest(
      IDataContext context, ICollection<DeclaredElementInstance> elements, ICollection<DeclaredElementInstance> initialTargets, ISearchDomain searchDomain)
    {
      var info = Host.ExecuteWithDialog(context, elements);
      // When the dialog returns nothing, no request is made.
      if (info == null) return null;
      // Elements, pattern and domain come from the dialog's answer, while the initial targets come
      // from the caller.
      return new DotPeekSearchDeclaredElementUsagesRequest(info.Elements, initialTargets, info.Pattern, info.Domain,
        myShowCompilerGeneratedCode.Value);
    }
  }
}
