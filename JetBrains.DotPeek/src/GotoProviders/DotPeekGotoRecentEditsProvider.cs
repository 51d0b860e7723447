/*
 * Subclasses the platform's recent-edits goto provider and overrides its match query, so it yields
 * no occurrence-and-match pairs for any pattern, scope or context.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.UI.Utils;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Text;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekGotoRecentEditsProvider : GotoRecentEditsProvider
  {
    public override IEnumerable<Pair<IOccurrence, MatchingInfo>> GetMatchingOccurrences(IIdentifierMatcher matcher,
      INavigationScope scope, GotoContext gotoContext, Func<bool> checkForInterrupt)
    {
      // yield break makes this an iterator over an empty sequence; no argument is read, so the
      // interrupt callback is never called.
      yield break;
    }
  }
}
