using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekClrGotoAllTypeMembersProvider : ClrGotoAllTypeMembersProvider
  {
    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekClrGotoAllTypeMembersProvider(IShellLocks locks,
                                                Lifetime lifetime,
                                                ISettingsStore settingsStore) :
      base(locks, lifetime, settingsStore)
    {
       myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);      
    }

    protected override bool ShowCompilerGeneratedCode()
    {
      // Read on each call rather than cached in a field, so toggling the setting changes the next
      // search's results.
      return myShowCompilerGeneratedCode.Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      // Constant true: private and internal members of compiled assemblies are never filtered out
      // here.
      return true;
    }
  }
}
