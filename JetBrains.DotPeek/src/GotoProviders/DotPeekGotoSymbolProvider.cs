/*
 * Customises symbol search by deciding which declared elements count as visible and by widening
 * the set of names taken from the cache. IsDeclaredElementVisible runs its checks in a fixed
 * order: interruption, then accessors, then namespaces without types, then the compiler-generated
 * setting. The class also declares itself as a chained symbol provider and a chained
 * search-everything provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekGotoSymbolProvider : ClrGotoSymbolProvider, IChainedSymbolProvider,
    IChainedSearchEverythingProvider
  {
    [NotNull] private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekGotoSymbolProvider([NotNull] IShellLocks locks, Lifetime lifetime, ISettingsStore settingsStore)
      : base(locks, lifetime, settingsStore)
    {
      myShowCompilerGeneratedCode =
        DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }

    protected override bool IsDeclaredElementVisible(IClrDeclaredElement element, Func<bool> checkForInterrupt,
      ISymbolScope cache)
    {
      // Interruption is signalled by throwing OperationCanceledException, so a cancelled search
      // unwinds instead of returning a visibility answer.
      if (checkForInterrupt())
      {
        throw new OperationCanceledException();
      }

      if (element is IAccessor)
      {
        return false;
      }

      var namespaceElement = element as INamespace;
      // A namespace is shown only if it has at least one nested type element in the given cache; a
      // count of 0 hides it.
      if ((namespaceElement != null) && (namespaceElement.GetNestedTypeElements(cache).Count == 0))
      {
        return false;
      }

      if (!myShowCompilerGeneratedCode.Value && CompilerGeneratedCodeUtil.IsBadCompilerGenerated(element))
        return false;

      return true;
    }

    protected override IEnumerable<string> GetShortNamesFromCache(ISymbolScope cache)
    {
      // Candidate names are the type member names followed by all short names. Concat keeps
      // duplicates, so a name found in both sets appears twice.
      return cache.GetAllTypeMemberNames().Concat(cache.GetAllShortNames());
    }

    protected override bool ShowCompilerGeneratedCode()
    {
      return myShowCompilerGeneratedCode.Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      return true;
    }
  }
}
