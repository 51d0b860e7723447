// Stand-in for the platform's configuration of the code model (nothing is configured here).
using JetBrains.Application;

namespace JetBrains.ReSharper.Psi
{
  [ShellComponent]
  public class PsiConfiguration : IPsiConfiguration
  {
  }
}
