using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekClrGotoAllTypeMembersAndTypesProvider : ClrGotoAllTypeMembersAndTypesProvider
  {
    /// <summary>
    /// Resolved on the first GetValue call; the bool is read from the property on each call, so a
    /// search sees the setting's current value.
    /// </summary>
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCodeProperty;

    public DotPeekClrGotoAllTypeMembersAndTypesProvider(Lifetime lifetime, IShellLocks locks,
      ISettingsStore store) :
      base(lifetime, locks, store)
    {
      myShowCompilerGeneratedCodeProperty =
        DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, store, locks);
    }

    /// <summary>
    /// Reads the setting at call time rather than caching it at construction.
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
