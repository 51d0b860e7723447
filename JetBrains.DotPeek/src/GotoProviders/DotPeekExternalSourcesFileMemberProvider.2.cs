using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Languages.CSharp.Navigation;
using JetBrains.Util.Concurrency;


namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class DotPeekExternalSourcesFileMemberProvider : ExternalSourcesFileMemberProvider
  {
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;

    /// <summary>
    /// The base class is built with its parameterless constructor. The lifetime, settings store and
    /// threading arguments serve only to obtain the setting property.
    /// </summary>
    public DotPeekExternalSourcesFileMemberProvider( Lifetime lifetime, ISettingsStore settingsStore, IThreading threading )
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, threading);
    }

    public override IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo(MatchingInfo navigationInfo, INavigationScope scope, GotoContext gotoContext)
    {
      var occurrences = base.GetOccurrencesByMatchingInfo(navigationInfo, scope, gotoContext);
      // The setting is checked on each call, so toggling it takes effect on the next search.
      if (!myShowCompilerGeneratedCode.GetValue().Value)
        return CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);
      // With the setting on, the base results are returned unchanged.
      return occurrences;
    }
  }
}
