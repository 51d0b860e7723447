// Stand-in for the platform's cache of resolved assembly references: the file chosen for a reference name, per referencing file.
using System.Collections.Concurrent;
using JetBrains.Metadata.Utils;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Assemblies.Impl
{
  [SolutionComponent]
  public class AssemblyReferenceResolutionCache
  {
    private readonly ConcurrentDictionary<string, FileSystemPath> myResolved = new ConcurrentDictionary<string, FileSystemPath>();

    public bool TryGet(FileSystemPath source, AssemblyNameInfo name, out FileSystemPath result) => myResolved.TryGetValue(source + "|" + name, out result);

    public void Put(FileSystemPath source, AssemblyNameInfo name, FileSystemPath result) => myResolved[source + "|" + name] = result;
  }
}
