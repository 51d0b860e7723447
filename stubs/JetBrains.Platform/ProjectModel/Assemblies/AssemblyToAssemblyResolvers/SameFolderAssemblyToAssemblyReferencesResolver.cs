// Stand-in for the platform's resolver of references to the folder of the referencing assembly: Name.dll or Name.exe beside it.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Assemblies.AssemblyToAssemblyResolvers
{
  [SolutionComponent]
  public class SameFolderAssemblyToAssemblyReferencesResolver : IAssemblyToAssemblyReferencesResolver
  {
    public IEnumerable<FileSystemPath> ResolveReference(ICollection<FileSystemPath> sourceAssemblyFile, AssemblyNameInfo referenceName)
      => sourceAssemblyFile.SelectMany(source => new[] { ".dll", ".exe" }.Select(extension => source.Directory.Combine(referenceName.Name + extension)))
        .Where(file => file.ExistsFile);
  }
}
