// Stand-in for the platform's mark of a code element read from a compiled assembly rather than from source.
namespace JetBrains.ReSharper.Psi
{
  public interface ICompiledElement : IDeclaredElement
  {
  }
}
