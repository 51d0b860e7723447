// Stand-in for the platform's project file exported from an assembly: where it is, the assembly it is bound to, and its properties.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel
{
  public interface IProjFile
  {
    [NotNull] FileSystemPath Path { get; }

    [CanBeNull] IAssembly Assembly { get; }

    [CanBeNull] string DefaultNamespace { get; }

    [NotNull] string GetRelativePath([NotNull] FileSystemPath path);

    [CanBeNull] string GetAssemblyName();

    [CanBeNull] string GetTargetFrameworkVersion();

    [CanBeNull] string GetTargetFrameworkProfile();

    [CanBeNull] string GetOutputType();
  }
}
