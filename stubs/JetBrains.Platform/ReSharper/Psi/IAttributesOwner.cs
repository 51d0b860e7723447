// Stand-in for the platform's element that carries attributes.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IAttributesOwner : IDeclaredElement
  {
    bool HasAttributeInstance([NotNull] string attributeFullName);
  }
}
