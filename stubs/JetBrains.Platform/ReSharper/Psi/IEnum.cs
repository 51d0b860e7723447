// Stand-in for the platform's enum type.
namespace JetBrains.ReSharper.Psi
{
  public interface IEnum : ITypeElement
  {
  }
}
