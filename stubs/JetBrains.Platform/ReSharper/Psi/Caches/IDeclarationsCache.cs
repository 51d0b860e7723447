// Stand-in for the platform's declarations cache of a module.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Caches
{
  public interface IDeclarationsCache
  {
    [NotNull] INamespace GlobalNamespace { get; }
  }
}
