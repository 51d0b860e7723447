// Stand-in for the platform's source file of the code model.
namespace JetBrains.ReSharper.Psi
{
  public interface IPsiSourceFile
  {
  }
}
