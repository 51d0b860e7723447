// Stand-in for the platform's consumer of what a search finds.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Search
{
  public interface IFindResultConsumer
  {
    void Accept([NotNull] IDeclaredElement element);
  }
}
