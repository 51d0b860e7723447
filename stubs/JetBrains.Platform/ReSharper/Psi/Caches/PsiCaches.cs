// Stand-in for the platform's caches of the code model; the stand-in model is read when asked, so there is nothing to wait for.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Caches
{
  [SolutionComponent]
  public class PsiCaches : IPsiCaches
  {
    public void WaitForCaches(string reason, string cancelText) { }
  }
}
