// Stand-in for the platform's interface type.
namespace JetBrains.ReSharper.Psi
{
  public interface IInterface : ITypeElement
  {
  }
}
