// Stand-in for the platform's resolver of references to the framework: Name.dll in the folders of the running runtime's platform.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Assemblies.AssemblyToAssemblyResolvers
{
  [SolutionComponent]
  public class FrameworkAssemblyToAssemblyReferencesResolver : IAssemblyToAssemblyReferencesResolver
  {
    private readonly PlatformManager myPlatformManager;

    public FrameworkAssemblyToAssemblyReferencesResolver(PlatformManager platformManager) { myPlatformManager = platformManager; }

    public IEnumerable<FileSystemPath> ResolveReference(ICollection<FileSystemPath> sourceAssemblyFile, AssemblyNameInfo referenceName)
      => myPlatformManager.GetAllPlatformInfos().SelectMany(p => p.PlatformFolders)
        .Select(folder => folder.Combine(referenceName.Name + ".dll")).Where(file => file.ExistsFile);
  }
}
