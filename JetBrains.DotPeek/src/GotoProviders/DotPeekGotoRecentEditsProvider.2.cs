/*
 * Disables the recent-edits go-to source. The override yields nothing for any matcher, scope or
 * context, so no recent-edit entries come from this provider.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Utils;
using JetBrains.Application.UI.WindowsApi;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.Text;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class DotPeekGotoRecentEditsProvider : GotoRecentEditsProvider
  {
    public override IEnumerable<Pair<IOccurrence, MatchingInfo>> GetMatchingOccurrences(IIdentifierMatcher matcher, INavigationScope scope, GotoContext gotoContext)
    {
      // An iterator holding only yield break returns an empty sequence and never calls the base
      // implementation.
      yield break;
    }
  }
}
