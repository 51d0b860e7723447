// Stand-in for the platform's PDBs of the solution's assemblies: the PDB that an assembly names, where it was built or beside it, when its id matches.
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache
{
  [SolutionComponent]
  public class PdbCache
  {
    [CanBeNull]
    public PdbInfo this[[NotNull] IAssemblyFile assemblyFile]
    {
      get
      {
        var codeView = PdbUtils.GetDebugInfos(assemblyFile.Location).FirstOrDefault(i => i.Type == DebugInfoType.Codeview);
        if (codeView == null) return null;
        var besideAssembly = assemblyFile.Location.ChangeExtension(".pdb");
        foreach (var candidate in new[] { FileSystemPath.TryParse(codeView.PdbFile), besideAssembly })
          if (!candidate.IsEmpty && candidate.ExistsFile && PdbUtils.GetSignatureAndAge(candidate, out var signature, out _) && signature == codeView.Signature)
            return new PdbInfo(candidate, assemblyFile.Location);
        return null;
      }
    }
  }
}
