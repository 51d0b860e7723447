// Stand-in for the platform's goto provider of types and the members of every type: the base of the program's provider, which no
// Go to action here asks (Go to Symbol asks the symbol providers).
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  public abstract class ClrGotoAllTypeMembersAndTypesProvider : ClrGotoProviderBase
  {
    protected ClrGotoAllTypeMembersAndTypesProvider([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) : base(locks) { }
  }
}
