// Stand-in for the platform's code-model services of a solution.
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Psi
{
  public interface IPsiServices
  {
    [NotNull] IPsiModules Modules { get; }

    [NotNull] IFinder Finder { get; }

    [NotNull] IFinder AsyncFinder { get; }
  }
}
