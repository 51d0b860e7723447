// Stand-in for the platform's preprocessor symbol defined for a source file.
namespace JetBrains.ReSharper.Psi
{
  public class PreProcessingDirective
  {
  }
}
