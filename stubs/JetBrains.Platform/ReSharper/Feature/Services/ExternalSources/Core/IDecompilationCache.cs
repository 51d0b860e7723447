// Stand-in for the platform's cache of files made from compiled assemblies (decompiled sources, resources).
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public interface IDecompilationCache
  {
    /// <summary>The file that the decompiler made of the assembly under the moniker and name; null when there is none.</summary>
    [CanBeNull] DecompilationCacheItem GetCacheItem([NotNull] string decompilerId, [NotNull] IAssembly assembly, [NotNull] string moniker, [NotNull] string name);

    /// <summary>The entry of a file of the cache; null when the file is none of its.</summary>
    [CanBeNull] DecompilationCacheItem GetCacheItem([NotNull] FileSystemPath file);

    /// <summary>Writes the content as that file.</summary>
    [CanBeNull] DecompilationCacheItem PutCacheItem([NotNull] string decompilerId, [NotNull] IAssembly assembly, [NotNull] string moniker, [NotNull] string name,
      [NotNull] Dictionary<string, string> properties, [NotNull] string content);
  }
}
