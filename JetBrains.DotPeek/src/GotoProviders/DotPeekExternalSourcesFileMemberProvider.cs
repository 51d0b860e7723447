/*
 * Adds a filter after the base file-member provider's occurrence lookup, keyed on the
 * compiler-generated-code setting. The base results are always computed first. They go through
 * CompilerGeneratedCodeUtil.FilterBadCompilerGenerated only when the setting's Value is false;
 * otherwise they are returned unchanged.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Languages.CSharp.Navigation;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekExternalSourcesFileMemberProvider : ExternalSourcesFileMemberProvider
  {
    [NotNull] private readonly IProperty<bool> myShowCompilerGeneratedCode;

    /// <summary>
    /// Unlike the other providers here, the base is built with its parameterless constructor;
    /// lifetime and settings store are used only to obtain the property.
    /// </summary>
    public DotPeekExternalSourcesFileMemberProvider([NotNull] Lifetime lifetime, ISettingsStore settingsStore)
    {
      myShowCompilerGeneratedCode =
        JetBrains.ReSharper.ExternalSources.Utils.DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime,
          settingsStore);
    }

    public override IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo(MatchingInfo navigationInfo,
      INavigationScope scope, GotoContext gotoContext, Func<bool> checkForInterrupt)
    {
      var occurrences = base.GetOccurrencesByMatchingInfo(navigationInfo, scope, gotoContext, checkForInterrupt);
      if (!myShowCompilerGeneratedCode.Value)
        return CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);

      return occurrences;
    }
  }
}
