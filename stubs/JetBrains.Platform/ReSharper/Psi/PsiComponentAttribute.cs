// Stand-in for the platform's mark of a code-model component: one per solution.
using JetBrains.Application.Parts;

namespace JetBrains.ReSharper.Psi
{
  public class PsiComponentAttribute : SolutionPartAttribute
  {
  }
}
