// Stand-in for the platform's goto provider of symbols over the solution's symbol scope: the names of types and
// namespaces, and the types, namespaces and members of a name.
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
  public abstract class ClrGotoSymbolProvider : ClrGotoProviderBase
  {
    protected ClrGotoSymbolProvider([NotNull] IShellLocks locks, [NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) : base(locks) { }

    protected override IEnumerable<IClrDeclaredElement> GetElementsByShortName(ISymbolScope cache, string name)
      => cache.GetElementsByShortName(name).Concat(cache.GetTypeMembersByShortName(name));
  }
}
