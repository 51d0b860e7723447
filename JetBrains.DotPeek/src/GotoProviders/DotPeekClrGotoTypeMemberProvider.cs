/*
 * Adapts the platform's type-member goto provider by getting the compiler-generated-code settings
 * property once in the constructor. The base class then asks the two overrides during its search:
 * one reads that property, and the other answers non-public compiled elements with a fixed true.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekClrGotoTypeMemberProvider : ClrGotoTypeMemberProvider
  {
    /// <summary>
    /// The property's Value is read on every call rather than copied into a bool at construction,
    /// so each search sees the current setting.
    /// </summary>
    [NotNull] private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekClrGotoTypeMemberProvider([NotNull] Lifetime lifetime, ISettingsStore settingsStore)
      : base(lifetime, settingsStore)
    {
      myShowCompilerGeneratedCode =
        JetBrains.ReSharper.ExternalSources.Utils.DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime,
          settingsStore);
    }

    protected override bool ShowCompilerGenerated()
    {
      return myShowCompilerGeneratedCode.Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      return true;
    }
  }
}
