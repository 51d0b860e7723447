// Stand-in for the platform's delegate type.
namespace JetBrains.ReSharper.Psi
{
  public interface IDelegate : ITypeElement
  {
  }
}
