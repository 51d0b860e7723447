// Stand-in for the platform's goto provider: the names of a scope that a matcher accepts, and the occurrences of a name chosen.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Text;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI
{
  public interface IGotoProvider
  {
    [NotNull] IEnumerable<MatchingInfo> FindMatchingInfos([NotNull] IIdentifierMatcher matcher, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt);

    [NotNull] IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo([NotNull] MatchingInfo navigationInfo, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt);
  }
}
