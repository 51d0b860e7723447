using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekClrGotoAllTypeMembersProvider : ClrGotoAllTypeMembersProvider
  {
    /// <summary>
    /// Resolved on the first GetValue call, then read again on each search.
    /// </summary>
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCodeProperty;

    /// <summary>
    /// Takes the settings store before the locks but hands them to the base constructor in the
    /// base's own order.
    /// </summary>
    public DotPeekClrGotoAllTypeMembersProvider(Lifetime lifetime,
      ISettingsStore settingsStore, IShellLocks locks) :
      base(lifetime, locks, settingsStore)
    {
      myShowCompilerGeneratedCodeProperty =
        DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, locks);
    }

    /// <summary>
    /// Returns the setting's value at the time of the search.
    /// </summary>
    protected override bool ShowCompilerGeneratedCode()
    {
      return myShowCompilerGeneratedCodeProperty.GetValue().Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      // don't filter out internals and privates for external and referenced assemblies since these are auto-wired now
      return true;
    }
  }
}
