// Stand-in for the platform's constructor.
namespace JetBrains.ReSharper.Psi
{
  public interface IConstructor : IFunction
  {
  }
}
