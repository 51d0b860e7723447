// Stand-in for the platform's factory of the code-model modules of projects; the stand-in's solutions hold no projects.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Modules
{
  [SolutionComponent]
  public class ProjectPsiModuleFactory : IPsiModuleFactory
  {
  }
}
