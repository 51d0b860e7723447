// Stand-in for the platform's goto provider of the places recently edited; nothing is edited in the program.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Text;
using JetBrains.Util;

namespace JetBrains.ReSharper.Features.Navigation.Core.RecentFiles
{
  public abstract class GotoRecentEditsProvider
  {
    [NotNull] public abstract IEnumerable<Pair<IOccurrence, MatchingInfo>> GetMatchingOccurrences([NotNull] IIdentifierMatcher matcher, [NotNull] INavigationScope scope,
      [NotNull] GotoContext gotoContext, [NotNull] Func<bool> checkForInterrupt);
  }
}
