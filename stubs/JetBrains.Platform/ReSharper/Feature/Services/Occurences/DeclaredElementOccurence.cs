// Stand-in for the platform's occurrence of a declared element in search results.
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Occurences
{
  public class DeclaredElementOccurence
  {
    public DeclaredElementOccurence([NotNull] IDeclaredElement element)
    {
      DisplayElement = new DeclaredElementEnvoy<IDeclaredElement>(element);
    }

    [NotNull] public IDeclaredElementEnvoy DisplayElement { get; }
  }
}
