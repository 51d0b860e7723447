// Stand-in for the platform's envoy of a declared element; two envoys are equal when their elements are.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public class DeclaredElementEnvoy<T> : IDeclaredElementEnvoy where T : class, IDeclaredElement
  {
    private readonly T myElement;

    public DeclaredElementEnvoy([NotNull] T element)
    {
      myElement = element;
    }

    [CanBeNull] public T GetValidDeclaredElement() => myElement.IsValid() ? myElement : null;

    IDeclaredElement IDeclaredElementEnvoy.GetValidDeclaredElement() => GetValidDeclaredElement();

    public override bool Equals(object obj) => obj is IDeclaredElementEnvoy other && Equals(myElement, other is DeclaredElementEnvoy<T> same ? same.myElement : other.GetValidDeclaredElement());

    public override int GetHashCode() => myElement.GetHashCode();

    public override string ToString() => myElement.ToString();
  }
}
