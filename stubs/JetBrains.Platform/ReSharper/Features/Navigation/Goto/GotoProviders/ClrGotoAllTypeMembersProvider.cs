// Stand-in for the platform's goto provider of members of every type by name over the solution's symbol scope.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders
{
  public abstract class ClrGotoAllTypeMembersProvider : ClrGotoProviderBase
  {
    protected ClrGotoAllTypeMembersProvider([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) : base(locks) { }

    protected override IEnumerable<string> GetShortNamesFromCache(ISymbolScope cache) => cache.GetAllTypeMemberNames();

    protected override IEnumerable<IClrDeclaredElement> GetElementsByShortName(ISymbolScope cache, string name) => cache.GetTypeMembersByShortName(name);
  }
}
