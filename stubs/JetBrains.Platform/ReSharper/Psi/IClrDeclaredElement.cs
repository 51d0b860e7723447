// Stand-in for the platform's declared element of a .NET module.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IClrDeclaredElement : IDeclaredElement
  {
    [NotNull] IPsiModule Module { get; }

    [CanBeNull] ITypeElement GetContainingType();
  }
}
