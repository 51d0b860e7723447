using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekClrGotoAllTypeMembersAndTypesProvider : ClrGotoAllTypeMembersAndTypesProvider
  {
    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekClrGotoAllTypeMembersAndTypesProvider(IShellLocks locks, Lifetime lifetime, ISettingsStore settingsStore) :
      base(locks, lifetime, settingsStore)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }

    protected override bool ShowCompilerGeneratedCode()
    {
      return myShowCompilerGeneratedCode.Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      // Non-public compiled elements are always offered, independent of any setting.
      return true;
    }
  }
}
