// Stand-in for the platform's assembly file: a file on disk that holds an assembly.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyFile : IProjectModelElement, IAssemblyFileData
  {
    [NotNull] string Name { get; }

    System.Guid Mvid { get; }

    [NotNull] IAssembly Assembly { get; }

    /// <summary>True when the file is gone from the disk.</summary>
    bool IsMissing { get; }

    [NotNull] ISolution GetSolution();
  }
}
