// Stand-in for the platform's resolver of an assembly reference to candidate files.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.Util;

namespace JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers
{
  public interface IAssemblyToAssemblyReferencesResolver
  {
    [NotNull] IEnumerable<FileSystemPath> ResolveReference([NotNull] ICollection<FileSystemPath> sourceAssemblyFile, [NotNull] AssemblyNameInfo referenceName);
  }
}
