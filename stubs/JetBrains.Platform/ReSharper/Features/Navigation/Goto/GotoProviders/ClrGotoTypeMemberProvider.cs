// Stand-in for the platform's goto provider of the members of the type at hand; here no editor holds a type at hand.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  public abstract class ClrGotoTypeMemberProvider
  {
    protected ClrGotoTypeMemberProvider([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) { }

    protected virtual bool ShowCompilerGenerated() => false;

    protected virtual bool ShowNonPublicCompiledElements() => false;
  }
}
