// Stand-in for the platform's module manager: the assembly of the solution at a location.
using JetBrains.Annotations;
using JetBrains.Application.changes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Psi
{
  [SolutionComponent]
  public class PsiModuleManager : IChangeProvider
  {
    private readonly AssemblyCollection myAssemblies;

    public PsiModuleManager(AssemblyCollection assemblies)
    {
      myAssemblies = assemblies;
    }

    [CanBeNull]
    public IAssembly FindAssemblyByLocation([NotNull] FileSystemPath path) => myAssemblies.GetFileByLocation(path)?.Assembly;

    /// <summary>The modules follow no other provider, so no change of theirs comes from the change manager.</summary>
    public object Execute(IChangeMap changeMap) => null;
  }
}
