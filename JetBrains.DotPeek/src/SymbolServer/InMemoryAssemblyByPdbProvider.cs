/*
 * Finds assembly files for a PDB by also looking in memory. A lookup first asks the in-memory path
 * cache for an assembly matching the PDB name and signature, and otherwise defers to the base
 * provider. The base provider's name search is widened here with modules loaded by running
 * processes plus cached paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Application.Infra;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.AssemblyByPdbProviders;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class InMemoryAssemblyByPdbProvider : InMemoryAssemblyByPdbDefaultProvider
  {
    private readonly InMemoryAssemblyPathCache myInMemoryAssemblyPathCache;

    public InMemoryAssemblyByPdbProvider(AssemblyInfoDatabase assemblyInfoDataBase, InMemoryAssemblyPathCache inMemoryAssemblyPathCache)
      : base(assemblyInfoDataBase)
    {
      myInMemoryAssemblyPathCache = inMemoryAssemblyPathCache;
    }

    public override ICollection<FileSystemPath> GetAssemblies(string pdbName, string pdbSignature)
    {
      var fileSystemPath = myInMemoryAssemblyPathCache.TryGetCachedAssemblyPathByPdbSignature(pdbName, pdbSignature);
      // A cache hit returns that one path, tagged with the PDB name and signature, without
      // scanning any processes.
      if (fileSystemPath != null)
        return WithPdbNameAndSignature(new[] {fileSystemPath}, pdbName, pdbSignature);
      return base.GetAssemblies(pdbName, pdbSignature);
    }

    protected override IEnumerable<FileSystemPath> GetAssembliesWithName(string name)
    {
      // Process modules and cached paths go into one HashSet, so a path found both ways appears
      // only once.
      var memoryModulesFileNames = GetMemoryModulesFileNames(name);
      memoryModulesFileNames.AddRange(myInMemoryAssemblyPathCache.GetAssemblyPaths(name));
      return memoryModulesFileNames;
    }

    private static HashSet<FileSystemPath> GetMemoryModulesFileNames(string name)
    {
      var hashSet = new HashSet<FileSystemPath>();
      try
      {
        foreach (var process in Process.GetProcesses())
        {
          // Reading the modules of a process can throw, for example for processes this one may not
          // inspect. Such processes are skipped silently and the scan continues.
          try
          {
            foreach (var module in process.Modules)
            {
              // Matching is by prefix, ignoring case, so the name Foo also picks up a module named
              // FooBar.dll.
              if (module is ProcessModule processModule && processModule.ModuleName.StartsWith(name,
                    StringComparison.OrdinalIgnoreCase))
                hashSet.Add(FileSystemPath.TryParse(processModule.FileName));
            }
          }
          catch (Exception)
          {
          }
          finally
          {
            process.Dispose();
          }
        }
      }
      catch (Exception ex)
      {
        // Only a failure to list the processes reaches this handler. It is logged, and the set is
        // returned empty.
        Logger.LogError("Can not find assembly {0} in memory ({1})", name, ex.Message);
      }

      return hashSet;
    }
  }
}
