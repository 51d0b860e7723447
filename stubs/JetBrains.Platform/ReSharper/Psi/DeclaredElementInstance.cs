// Stand-in for the platform's declared element as a search starts from it.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public class DeclaredElementInstance
  {
    public DeclaredElementInstance([NotNull] IDeclaredElement element) { Element = element; }

    [NotNull] public IDeclaredElement Element { get; }
  }
}
