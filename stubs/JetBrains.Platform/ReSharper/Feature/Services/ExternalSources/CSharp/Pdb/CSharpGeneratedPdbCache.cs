// Stand-in for the platform's cache of generated PDBs: <user settings>/SymbolCache/<name>/<signature>/<name>.
using JetBrains.Application.Environment.Components;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb
{
  [SolutionComponent]
  public class CSharpGeneratedPdbCache : IGeneratedPdbCache
  {
    private readonly FileSystemPath myRoot;

    public CSharpGeneratedPdbCache([NotNull] ProductSettingsLocation settingsLocation)
    {
      myRoot = settingsLocation.GetUserSettingsNonRoamingDir().Combine("SymbolCache");
    }

    public FileSystemPath TryGetExistingPdbFile(string pdbFileName, string pdbSignature)
    {
      var path = GetPdbFilePath(pdbFileName, pdbSignature);
      return path.ExistsFile ? path : null;
    }

    public FileSystemPath GetPdbFilePath(string pdbFileName, string pdbSignature) => myRoot.Combine(pdbFileName).Combine(pdbSignature).Combine(pdbFileName);
  }
}
