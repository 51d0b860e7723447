// Stand-in for the platform's code model manager of a solution: the stand-in's documents are never edited, so there is nothing to commit.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  [SolutionComponent]
  public class PsiManager
  {
    [NotNull]
    public static PsiManager GetInstance([NotNull] ISolution solution) => solution.GetComponent<PsiManager>();

    public void CommitAllDocuments() { }
  }
}
