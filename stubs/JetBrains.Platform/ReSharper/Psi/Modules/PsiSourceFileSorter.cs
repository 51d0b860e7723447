// Stand-in for the platform's order of the source files of a module; the stand-in's modules hold no source files.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Modules
{
  [SolutionComponent]
  public class PsiSourceFileSorter : IPsiSourceFileSorter
  {
  }
}
