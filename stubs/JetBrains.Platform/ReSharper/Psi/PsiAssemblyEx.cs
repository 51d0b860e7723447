// Stand-in for the platform's way from a module's assembly to the project model's assembly: the stand-in's modules hold the project model's assembly itself.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Psi
{
  public static class PsiAssemblyEx
  {
    [NotNull]
    public static IAssembly ToAssembly([NotNull] this IAssembly assembly) => assembly;
  }
}
