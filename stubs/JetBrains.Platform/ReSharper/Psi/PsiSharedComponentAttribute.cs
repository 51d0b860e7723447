// Stand-in for the platform's mark of a code-model component shared by all solutions: one per shell.
using JetBrains.Application.Parts;

namespace JetBrains.ReSharper.Psi
{
  public class PsiSharedComponentAttribute : ShellPartAttribute
  {
  }
}
