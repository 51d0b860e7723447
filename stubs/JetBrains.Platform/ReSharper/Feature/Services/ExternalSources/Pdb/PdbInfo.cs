// Stand-in for the platform's PDB of an assembly: where each of the two is.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb
{
  public class PdbInfo
  {
    public PdbInfo([NotNull] FileSystemPath pdbPath, [NotNull] FileSystemPath assemblyFilePath)
    {
      PdbPath = pdbPath;
      AssemblyFilePath = assemblyFilePath;
    }

    [NotNull] public FileSystemPath PdbPath { get; }
    [NotNull] public FileSystemPath AssemblyFilePath { get; }
  }
}
