// Stand-in for the platform's mapping of project file types to code-model languages.
using JetBrains.Application;

namespace JetBrains.ReSharper.Psi
{
  [ShellComponent]
  public class PsiProjectFileTypeCoordinator
  {
  }
}
