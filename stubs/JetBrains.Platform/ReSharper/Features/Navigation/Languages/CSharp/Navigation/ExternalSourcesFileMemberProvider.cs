// Stand-in for the platform's goto provider of the members of the decompiled file at hand; here no editor holds one.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;

namespace JetBrains.ReSharper.Features.Navigation.Languages.CSharp.Navigation
{
  public abstract class ExternalSourcesFileMemberProvider
  {
    /// <summary>No decompiled file is open in an editor here, so it has no members to offer.</summary>
    [NotNull]
    public virtual IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo([NotNull] MatchingInfo navigationInfo, [NotNull] INavigationScope scope, [NotNull] GotoContext gotoContext,
      [NotNull] Func<bool> checkForInterrupt) => new List<IOccurrence>();
  }
}
