// Stand-in for the platform's method.
namespace JetBrains.ReSharper.Psi
{
  public interface IMethod : IFunction
  {
  }
}
