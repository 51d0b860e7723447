// Stand-in for the platform's member of a type (a nested type is one too).
namespace JetBrains.ReSharper.Psi
{
  public interface ITypeMember : IClrDeclaredElement, IAttributesOwner
  {
    bool IsStatic { get; }
  }
}
