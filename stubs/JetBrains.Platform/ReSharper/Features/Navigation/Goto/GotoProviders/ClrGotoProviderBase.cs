// Stand-in for the platform's base of the goto providers over the code model: names of the symbol scope that the
// matcher accepts, and the visible elements of a chosen name.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Text;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  /// <summary>
  /// Both calls read the solution's symbol scope for the navigation scope. The first keeps each
  /// distinct short name that the matcher accepts and that still has a visible element, and the
  /// second turns a chosen name's visible elements into occurrences. By default non-public metadata
  /// members are dropped and compiler-generated ones are kept, and derived classes can change both.
  /// </summary>
  public abstract class ClrGotoProviderBase : IGotoProvider
  {
    protected ClrGotoProviderBase([NotNull] IShellLocks locks) { Locks = locks; }

    [NotNull] protected IShellLocks Locks { get; }

    [NotNull]
    public IEnumerable<MatchingInfo> FindMatchingInfos([NotNull] IIdentifierMatcher matcher, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt)
    {
      var cache = GetSymbolScope(scope);
      return GetShortNamesFromCache(cache).Distinct().Where(matcher.Matches)
        .Where(name => GetVisibleElements(name, cache, checkForInterrupt).Any())
        .Select(name => new MatchingInfo(matcher, name, true)).ToList();
    }

    [NotNull]
    public IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo([NotNull] MatchingInfo navigationInfo, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt)
      => GetVisibleElements(navigationInfo.Identifier, GetSymbolScope(scope), checkForInterrupt).Select(e => (IOccurrence) new DeclaredElementOccurrence(e)).ToList();

    private IEnumerable<IClrDeclaredElement> GetVisibleElements(string name, ISymbolScope cache, Func<bool> checkForInterrupt)
      => GetElementsByShortName(cache, name).Where(e => (ShowNonPublicCompiledElements() || IsPublic(e))
                                                      && (ShowCompilerGeneratedCode() || !(e is IAttributesOwner owner && owner.IsCompilerGenerated()))
                                                      && IsDeclaredElementVisible(e, checkForInterrupt, cache));

    private static bool IsPublic(IClrDeclaredElement element)
      => !(element is MetadataTypeMember member) || member.Entity.Accessibility == ICSharpCode.Decompiler.TypeSystem.Accessibility.Public;

    /// <summary>The libraries of the scope are chosen by the solution's cache scope provider.</summary>
    [NotNull]
    protected static ISymbolScope GetSymbolScope([NotNull] INavigationScope scope)
    {
      var solution = scope.GetSolution();
      return solution.GetComponent<ISymbolCache>().GetSymbolScope(solution.GetComponent<ReSharperCacheScopeProvider>().GetCacheScope(scope), true);
    }

    [NotNull] protected virtual IEnumerable<string> GetShortNamesFromCache([NotNull] ISymbolScope cache) => cache.GetAllShortNames();

    [NotNull] protected virtual IEnumerable<IClrDeclaredElement> GetElementsByShortName([NotNull] ISymbolScope cache, [NotNull] string name) => cache.GetElementsByShortName(name);

    protected virtual bool IsDeclaredElementVisible([NotNull] IClrDeclaredElement element, [NotNull] Func<bool> checkForInterrupt, [NotNull] ISymbolScope cache) => true;

    protected virtual bool ShowNonPublicCompiledElements() => false;

    protected virtual bool ShowCompilerGeneratedCode() => true;
  }
}
