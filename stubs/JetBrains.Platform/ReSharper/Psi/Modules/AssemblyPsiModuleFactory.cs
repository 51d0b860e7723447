// Stand-in for the platform's factory of the code-model modules of assemblies; each assembly of the stand-in carries its module.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Modules
{
  [SolutionComponent]
  public class AssemblyPsiModuleFactory : IPsiModuleFactory
  {
  }
}
