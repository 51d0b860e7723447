// Stand-in for the platform's class type.
namespace JetBrains.ReSharper.Psi
{
  public interface IClass : ITypeElement
  {
  }
}
