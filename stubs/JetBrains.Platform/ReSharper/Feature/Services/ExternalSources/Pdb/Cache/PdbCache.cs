// Stand-in for the platform's PDBs of the solution's assemblies: the PDB that an assembly names, where it was built or beside it, when
// its id matches the assembly's CodeView entry. Each lookup is reported to the shell's PDB logger (found, not found, id mismatch).
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Symbols;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache
{
  [SolutionComponent]
  public class PdbCache
  {
    private readonly DefaultPdbSpecificLogger myLogger;

    public PdbCache([NotNull] DefaultPdbSpecificLogger logger)
    {
      myLogger = logger;
    }

    [CanBeNull]
    public PdbInfo this[[NotNull] IAssemblyFile assemblyFile]
    {
      get
      {
        var codeView = PdbUtils.GetDebugInfos(assemblyFile.Location).FirstOrDefault(i => i.Type == DebugInfoType.Codeview);
        if (codeView == null)
        {
          myLogger.LogFailure("{0} names no PDB (no CodeView entry)", assemblyFile.Location);
          return null;
        }
        var besideAssembly = assemblyFile.Location.ChangeExtension(".pdb");
        foreach (var candidate in new[] { FileSystemPath.TryParse(codeView.PdbFile), besideAssembly }.Where(c => !c.IsEmpty && c.ExistsFile).Distinct())
        {
          if (PdbUtils.GetSignatureAndAge(candidate, out var signature, out _) && signature == codeView.Signature)
          {
            myLogger.LogInformation("PDB found for {0}: {1}", assemblyFile.Location, candidate);
            return new PdbInfo(candidate, assemblyFile.Location);
          }
          myLogger.LogFailure("PDB {0} does not match {1}: its id is not {2}", candidate, assemblyFile.Location, codeView.Signature);
        }
        myLogger.LogFailure("PDB not found for {0}: looked for {1} and {2}", assemblyFile.Location, codeView.PdbFile, besideAssembly);
        return null;
      }
    }
  }
}
