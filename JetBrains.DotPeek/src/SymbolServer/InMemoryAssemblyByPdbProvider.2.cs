/*
 * Resolves the assemblies that belong to a PDB by asking the in-memory path cache, which is filled
 * from ETW module records, before falling back to the inherited lookup. Lookup by assembly name is
 * answered from that cache alone.
 */
using System.Collections.Generic;
using JetBrains.Application.Infra;
using JetBrains.Application.Parts;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.AssemblyByPdbProviders;
using JetBrains.Util;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class InMemoryAssemblyByPdbProvider : InMemoryAssemblyByPdbDefaultProvider
  {
    readonly InMemoryAssemblyPathCache myInMemoryAssemblyPathCache;

    public InMemoryAssemblyByPdbProvider(AssemblyInfoDatabase assemblyInfoDataBase, InMemoryAssemblyPathCache inMemoryAssemblyPathCache) : base(assemblyInfoDataBase)
    {
      myInMemoryAssemblyPathCache = inMemoryAssemblyPathCache;
    }

    /// <summary>
    /// A cache hit gives exactly one path. The base provider is searched only on a miss, which
    /// includes the case where the cache's scan of running assemblies also finds nothing.
    /// </summary>
    public override ICollection<FileSystemPath> GetAssemblies(PdbNameAndSignature pdb)
    {
      var assembly = myInMemoryAssemblyPathCache.TryGetCachedAssemblyPathByPdbSignature(pdb);
      if (assembly != null)
        return WithPdbNameAndSignature(new[] {assembly}, pdb);
      return base.GetAssemblies(pdb);
    }

    /// <summary>
    /// Replaces the base name lookup entirely. Only paths seen in ETW module records count, matched
    /// by file name without extension and ignoring case, so an empty cache gives an empty sequence.
    /// </summary>
    protected override IEnumerable<FileSystemPath> GetAssembliesWithName(string name)
    {
      return myInMemoryAssemblyPathCache.GetAssemblyPaths(name);
    }
  }
}
