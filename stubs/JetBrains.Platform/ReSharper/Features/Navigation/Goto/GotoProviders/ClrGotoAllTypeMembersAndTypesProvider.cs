// Stand-in for the platform's goto provider of types and the members of every type by name over the solution's symbol scope; a
// search of its own, not Go to Symbol's.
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
  public abstract class ClrGotoAllTypeMembersAndTypesProvider : ClrGotoProviderBase
  {
    protected ClrGotoAllTypeMembersAndTypesProvider([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) : base(locks) { }

    protected override IEnumerable<string> GetShortNamesFromCache(ISymbolScope cache) => cache.GetAllShortNames().Concat(cache.GetAllTypeMemberNames());

    protected override IEnumerable<IClrDeclaredElement> GetElementsByShortName(ISymbolScope cache, string name) => TypesAndMembersByShortName(cache, name);
  }
}
