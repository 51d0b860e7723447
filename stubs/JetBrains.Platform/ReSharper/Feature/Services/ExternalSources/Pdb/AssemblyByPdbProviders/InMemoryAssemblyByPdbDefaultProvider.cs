// Stand-in for the platform's search of the assembly that a PDB belongs to, among the assemblies of running processes.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Infra;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.AssemblyByPdbProviders
{
  public class InMemoryAssemblyByPdbDefaultProvider
  {
    public InMemoryAssemblyByPdbDefaultProvider([NotNull] AssemblyInfoDatabase assemblyInfoDatabase)
    {
    }

    /// <summary>The assemblies of the PDB's name whose debug directory names that PDB.</summary>
    [NotNull]
    public virtual ICollection<FileSystemPath> GetAssemblies([NotNull] PdbNameAndSignature pdb) => WithPdbNameAndSignature(GetAssembliesWithName(pdb.Name), pdb);

    [NotNull]
    protected virtual IEnumerable<FileSystemPath> GetAssembliesWithName([NotNull] string name) => EmptyList<FileSystemPath>.InstanceList;

    [NotNull]
    protected ICollection<FileSystemPath> WithPdbNameAndSignature([NotNull] IEnumerable<FileSystemPath> paths, [NotNull] PdbNameAndSignature pdb)
      => paths.Where(path => string.Equals(PdbUtils.GetPdbSignature(path), pdb.Signature, System.StringComparison.OrdinalIgnoreCase)).ToList();
  }
}
