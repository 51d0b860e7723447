// Stand-in for the platform's goto provider of types by name over the solution's symbol scope.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  public abstract class ClrGotoTypeProvider : ClrGotoProviderBase
  {
    protected ClrGotoTypeProvider([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) : base(locks) { }
  }
}
