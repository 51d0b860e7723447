// Stand-in for the platform's cache of the assembly names of files: null for a file that is no assembly.
using System.Collections.Concurrent;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Impl
{
  [Application.ShellComponent]
  public class AssemblyInfoCache
  {
    private readonly ConcurrentDictionary<FileSystemPath, AssemblyNameInfo> myInfos = new ConcurrentDictionary<FileSystemPath, AssemblyNameInfo>();

    [CanBeNull]
    public AssemblyNameInfo GetAssemblyInfo([NotNull] FileSystemPath directory, [NotNull] string fileName)
    {
      var path = directory.Combine(fileName);
      return myInfos.GetOrAdd(path, p =>
      {
        try { return AssemblyNameInfo.Create(System.Reflection.AssemblyName.GetAssemblyName(p.FullPath)); }
        catch (System.Exception) { return null; }
      });
    }
  }
}
