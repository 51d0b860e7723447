using JetBrains.Application;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util;

namespace JetBrains.DotPeek.Pdb
{
  [SolutionComponent]
  public class DotPeekPdbGenerationManager : PdbGenerationManager
  {
    public DotPeekPdbGenerationManager(IPsiModules psiModules, ISymbolCache symbolCache, ITaskHost tasks, IShellLocks shellLocks, IGenerationManager generationManager, AssemblyToAssemblyReferencesResolveManager assemblyToAssemblyReferencesResolveManager, IDecompilationCache decompilationCache, ProductSettingsLocation productSettingsLocation) : base(psiModules, symbolCache, tasks, shellLocks, generationManager, assemblyToAssemblyReferencesResolveManager, decompilationCache, productSettingsLocation)
    {
    }

    protected override bool CreateFolderForProjectSources()
    {
      // Turns on creating a folder for the project sources.
      return true;
    }

    protected override FileSystemPath GetFolderForSources(IAssemblyFile assemblyFile, FileSystemPath pdbPath)
    {
      // Sources are written next to the pdb, whatever the assembly file is.
      return pdbPath.Directory;
    }

    protected override bool PutSourcesIntoDecompilationCache()
    {
      return false;
    }

    protected override ITypeFileMappings TryCreateTypeFileMappings(IAssemblyExportParameters assemblyExportParameters)
    {
      // Mappings read the symbol cache and PSI modules, so they are built while holding the shell
      // read lock.
      using (ReadLockCookie.Create())
      {
        try
        {
          return TypeFileMappings.Create(assemblyExportParameters.AssemblyFile, myPsiModules, mySymbolCache, null, null, assemblyExportParameters.ShowCompilerGeneratedCode);  
        }
        catch (System.NullReferenceException)
        {
          // A NullReferenceException during creation gives null mappings to the caller rather than
          // propagating.
          return null;
        }
      }
    }
  }
}
