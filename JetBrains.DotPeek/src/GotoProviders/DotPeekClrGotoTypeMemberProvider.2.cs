using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class DotPeekClrGotoTypeMemberProvider : ClrGotoTypeMemberProvider
  {
    /// <summary>
    /// Set once in the constructor; each check reads the current value of the wrapped setting
    /// property.
    /// </summary>
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;

    public DotPeekClrGotoTypeMemberProvider(Lifetime lifetime, ISettingsStore settingsStore, IThreading threading) : base(lifetime, settingsStore, threading)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, threading);
    }

    protected override bool ShowCompilerGenerated()
    {
      // Read on every call, so a change to the setting affects later searches.
      return myShowCompilerGeneratedCode.GetValue().Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      // Returning true unconditionally keeps private and internal members of compiled code in the
      // results.
      return true;
    }
  }
}
