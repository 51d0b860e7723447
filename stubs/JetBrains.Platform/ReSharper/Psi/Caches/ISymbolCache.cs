// Stand-in for the platform's symbol cache of the code model.
namespace JetBrains.ReSharper.Psi.Caches
{
  public interface ISymbolCache
  {
  }
}
