// Stand-in for the platform's go-to-file provider; the program's providers answer the searches.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Text;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  /// <summary>
  /// Keeps the shell locks for derived providers, which do both the name matching and the lookup of
  /// occurrences.
  /// </summary>
  public abstract class GotoFileProvider : IGotoProvider
  {
    protected GotoFileProvider([NotNull] IShellLocks locks) { Locks = locks; }

    [NotNull] protected IShellLocks Locks { get; }

    [NotNull] public abstract IEnumerable<MatchingInfo> FindMatchingInfos([NotNull] IIdentifierMatcher matcher, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt);

    [NotNull] public abstract IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo([NotNull] MatchingInfo navigationInfo, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt);
  }
}
