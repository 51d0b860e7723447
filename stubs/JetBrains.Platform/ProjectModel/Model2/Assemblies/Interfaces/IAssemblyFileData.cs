// Stand-in for the platform's data of an assembly file: where it is on disk.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyFileData
  {
    [NotNull] FileSystemPath Location { get; }
  }
}
