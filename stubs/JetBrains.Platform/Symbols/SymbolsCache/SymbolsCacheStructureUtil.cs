// Stand-in for the platform's symbol-store layout: /<name>.pdb/<signature>/<name>.pdb.
using System;
using System.Linq;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Util;

namespace JetBrains.Symbols.SymbolsCache
{
  public static class SymbolsCacheStructureUtil
  {
    /// <summary>The PDB name (without extension) and signature of a symbol-store path.</summary>
    public static bool TryExtractPdbNameAndSignature(FileSystemPath path, out string pdbName, out string pdbSignature)
    {
      pdbName = pdbSignature = null;
      var parts = path.FullPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
      if (parts.Length < 3) return false;
      var folder = parts[parts.Length - 3];
      var file = parts.Last();
      if (!file.Equals(folder, StringComparison.OrdinalIgnoreCase) || !file.EndsWith(".pdb", StringComparison.OrdinalIgnoreCase))
        return false;
      pdbName = file.Substring(0, file.Length - ".pdb".Length);
      pdbSignature = parts[parts.Length - 2];
      return pdbName.Length > 0 && pdbSignature.Length > 0;
    }

    public static bool TryExtractPdbNameAndSignature(FileSystemPath path, out PdbNameAndSignature pdb)
    {
      pdb = TryExtractPdbNameAndSignature(path, out var name, out var signature) ? new PdbNameAndSignature(name, signature) : null;
      return pdb != null;
    }
  }
}
