// Stand-in for the platform's kind of a property or event accessor.
namespace JetBrains.ReSharper.Psi
{
  public enum AccessorKind
  {
    ADDER,
    REMOVER,
    SETTER
  }
}
