// Stand-in for the platform's struct type.
namespace JetBrains.ReSharper.Psi
{
  public interface IStruct : ITypeElement
  {
  }
}
