// Stand-in for the platform's database of facts about assembly files: the assembly name in a file's metadata, read once.
using System.Collections.Concurrent;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.Util;

namespace JetBrains.Application.Infra
{
  [ShellComponent]
  public class AssemblyInfoDatabase
  {
    private readonly ConcurrentDictionary<FileSystemPath, AssemblyNameInfo> myNames = new ConcurrentDictionary<FileSystemPath, AssemblyNameInfo>();

    /// <summary>Null for a file that is no assembly.</summary>
    [CanBeNull]
    public AssemblyNameInfo GetAssemblyName([NotNull] FileSystemPath path)
      => myNames.GetOrAdd(path, p =>
      {
        try { return AssemblyNameInfo.Create(System.Reflection.AssemblyName.GetAssemblyName(p.FullPath)); }
        catch (System.Exception) { return null; }
      });

    /// <summary>True for a file whose metadata holds no assembly (a native module, or no PE file at all).</summary>
    public bool AssemblyIsBroken([NotNull] VirtualFileSystemPath path) => GetAssemblyName(path.ToNativeFileSystemPath()) == null;
  }
}
