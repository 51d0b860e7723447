// Stand-in for the platform's goto provider of the members of the decompiled file at hand: the types and members whose declarations
// the decompiler noted in the file of the search's scope (accessors go with their property or event), each going to its declaration.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.Text;

namespace JetBrains.ReSharper.Features.Navigation.Languages.CSharp.Navigation
{
  public abstract class ExternalSourcesFileMemberProvider : IGotoProvider
  {
    public IEnumerable<MatchingInfo> FindMatchingInfos(IIdentifierMatcher matcher, INavigationScope scope, GotoContext gotoContext, Func<bool> checkForInterrupt)
      => GetDeclaredElements(scope).Select(e => e.ShortName).Distinct().Where(matcher.Matches).Select(name => new MatchingInfo(matcher, name, true)).ToList();

    [NotNull]
    public virtual IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo([NotNull] MatchingInfo navigationInfo, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext,
      [NotNull] Func<bool> checkForInterrupt)
      => GetDeclaredElements(scope).Where(e => e.ShortName == navigationInfo.Identifier).Select(e => (IOccurrence) new DeclaredElementOccurrence(e)).ToList();

    /// <summary>None where the scope is no file, or the file is not one of decompiled types.</summary>
    [NotNull]
    private static IEnumerable<ITypeMember> GetDeclaredElements([NotNull] INavigationScope scope)
      => scope is FileNavigationScope file
        ? scope.GetSolution().GetComponent<MetadataViewerNavigationProvider>().GetDeclarations(file.File).Where(e => !(e is IAccessor))
        : new ITypeMember[0];
  }
}
