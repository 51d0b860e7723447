// Stand-in for the platform's entry of the cache of files made from compiled assemblies.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public class DecompilationCacheItem
  {
    public DecompilationCacheItem([NotNull] string decompilerId, [NotNull] IAssembly assembly, [NotNull] FileSystemPath location, [NotNull] string moniker,
      [CanBeNull] Dictionary<string, string> properties = null)
    {
      Properties = properties ?? new Dictionary<string, string>();
      Moniker = moniker;
      DecompilerId = decompilerId;
      Assembly = assembly;
      Location = location;
    }

    [NotNull] public string DecompilerId { get; }
    [NotNull] public IAssembly Assembly { get; }
    [NotNull] public FileSystemPath Location { get; }
    /// <summary>What the file shows, e.g. "t." and a type's full name.</summary>
    [NotNull] public string Moniker { get; }
    /// <summary>What the decompiler noted of the file when it wrote it (the stand-in keeps them while the solution is open).</summary>
    [NotNull] public Dictionary<string, string> Properties { get; }

    /// <summary>True when the assembly's file changed after the entry was written.</summary>
    public bool Expired
    {
      get
      {
        var file = Assembly.GetFiles().FirstOrDefault();
        return file != null && file.Location.ExistsFile && file.Location.FileModificationTimeUtc > Location.FileModificationTimeUtc;
      }
    }
  }
}
