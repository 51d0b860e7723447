// Stand-in for the platform's module manager: the assembly of the solution at a location.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Psi
{
  [SolutionComponent]
  public class PsiModuleManager
  {
    private readonly AssemblyCollection myAssemblies;

    public PsiModuleManager(AssemblyCollection assemblies)
    {
      myAssemblies = assemblies;
    }

    [CanBeNull]
    public IAssembly FindAssemblyByLocation([NotNull] FileSystemPath path) => myAssemblies.GetFileByLocation(path)?.Assembly;
  }
}
