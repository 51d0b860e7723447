// Stand-in for the platform's result of a search: the declared element found.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Search
{
  public class FindResult
  {
    public FindResult([NotNull] IDeclaredElement declaredElement) { DeclaredElement = declaredElement; }

    [NotNull] public IDeclaredElement DeclaredElement { get; }
  }
}
