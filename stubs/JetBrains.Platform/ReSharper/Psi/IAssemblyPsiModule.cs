// Stand-in for the platform's code-model module of an assembly.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Psi
{
  public interface IAssemblyPsiModule : IPsiModule
  {
    [NotNull] IAssembly Assembly { get; }
  }
}
