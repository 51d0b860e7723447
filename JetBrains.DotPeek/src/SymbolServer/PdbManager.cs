/*
 * Answers pdb requests given an assembly name and pdb signature. A pdb already in the
 * generated-pdb cache is returned at once. Otherwise the matching assembly is searched in Assembly
 * Explorer, framework folders, the GAC, in-memory caches and running processes, checked against
 * the symbol server's assembly filter, and exported as a pdb into the cache. Concurrent requests
 * for the same name and signature are merged: the first generates, later ones park a continuation
 * that gets the first one's result. Work that needs the shell write or read lock, or the Assembly
 * Explorer tree, is queued through the reentrancy guard while the requesting thread blocks on an
 * event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes;
using JetBrains.ReSharper.ExternalSources.NuGet;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class PdbManager
  {
    /// <summary>
    /// Appended to a bare assembly name to form the pdb file name, e.g. "Foo" becomes "Foo.pdb".
    /// </summary>
    private static string ourPdbExtensionWithDot = ".pdb";

    private readonly PdbGenerationManager myPdbGenerationManager;
    private readonly IGenerationManager myGenerationManager;
    private readonly IAssemblyExplorerManager myAssemblyExplorerManager;
    private readonly PlatformManager myPlatformManager;
    private readonly GacScanner myGacScanner;
    private readonly AssemblyInfoCache myAssemblyInfoCache;
    private readonly IAssemblyFactory myAssemblyFactory;
    private readonly IShellLocks myLocks;
    private readonly IPsiCaches myPsiCaches;
    private readonly InMemoryAssemblyPathCache myInMemoryAssemblyPathCache;
    private readonly NuGetPackagesCacheStructure myNuGetPackagesCacheStructure;

    private readonly IGeneratedPdbCache myPdbCache;

    /// <summary>
    /// Keys of requests now generating, built as pdb file name plus signature and compared ignoring
    /// case; this set is also the lock object that guards myContinuations.
    /// </summary>
    private readonly HashSet<string> myIncompleteProcesses;
    /// <summary>
    /// Callbacks of later requests whose key was already in progress; they are taken out and run
    /// once that generation ends.
    /// </summary>
    private readonly OneToListMap<string, Action<FileSystemPath>> myContinuations;
    private IProperty<SymbolServerAssemblyFilter> myAssemblyFilterProperty;

    public PdbManager(Lifetime lifetime,
                      PdbGenerationManager pdbGenerationManager, 
                      IGenerationManager generationManager,
                      CSharpGeneratedPdbCache pdbCache,
                      IAssemblyExplorerManager assemblyExplorerManager,
                      PlatformManager platformManager,
                      GacScanner gacScanner,
                      AssemblyInfoCache assemblyInfoCache,
                      IAssemblyFactory assemblyFactory,
                      IShellLocks locks,
                      IPsiCaches psiCaches,
                      ISettingsStore settingsStore,
                      InMemoryAssemblyPathCache inMemoryAssemblyPathCache,
                      NuGetPackagesCacheStructure nuGetPackagesCacheStructure)
    {
      myPdbGenerationManager = pdbGenerationManager;
      myGenerationManager = generationManager;
      myPdbCache = pdbCache;
      myAssemblyExplorerManager = assemblyExplorerManager;
      myPlatformManager = platformManager;
      myGacScanner = gacScanner;
      myAssemblyInfoCache = assemblyInfoCache;
      myAssemblyFactory = assemblyFactory;
      myLocks = locks;
      myPsiCaches = psiCaches;
      myInMemoryAssemblyPathCache = inMemoryAssemblyPathCache;
      myNuGetPackagesCacheStructure = nuGetPackagesCacheStructure;
      Lifetime = lifetime;

      // Bound live and application-wide, so a changed assembly filter applies to the next request
      // without restarting.
      var boundStore = settingsStore.BindToContextLive(lifetime,  ContextRange.ApplicationWide);
      myAssemblyFilterProperty = boundStore.GetValueProperty<SymbolServerSettings, SymbolServerAssemblyFilter>(lifetime, x => x.AssemblyFilter);

      // Ignoring case means requests that differ only in letter case share one generation and one
      // set of continuations.
      myIncompleteProcesses = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
      myContinuations = new OneToListMap<string, Action<FileSystemPath>>(System.StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The symbol server's request tasks live as long as this.
    /// </summary>
    public Lifetime Lifetime { get; }

    /// <summary>
    /// Runs synchronously on the caller's thread; the callback gets the pdb path, or null when the
    /// assembly is not found, is filtered out or generation fails.
    /// </summary>
    public void TryGetPdb(string assemblyName, string pdbSignature, Action<FileSystemPath> pdbPathAction)
    {
      string pdbFileName = assemblyName + ourPdbExtensionWithDot;

      // A cache hit returns before the in-progress check and never touches the lock.
      var pdbPath = myPdbCache.TryGetExistingPdbFile(pdbFileName, pdbSignature);

      if (pdbPath != null)
      {
        pdbPathAction(pdbPath);
        ShowDoneItem(string.Format("Pdb file {0} with signature {1} is in the cache", pdbFileName, pdbSignature), pdbPath);
        return;
      }

      // E.g. "Foo.pdb" with signature "1A2B" gives the key "Foo.pdb1A2B".
      var internalPdbNames = pdbFileName + pdbSignature;
      lock (myIncompleteProcesses)
      {
        // Another request is already generating this pdb: park the callback, which will run when
        // that generation finishes.
        if (myIncompleteProcesses.Contains(internalPdbNames))
        {
          myContinuations.AddValue(internalPdbNames, pdbPathAction);
          ShowInfoItem(string.Format("Pdb file {0} with signature {1} has already been requested", pdbFileName, pdbSignature), assemblyName);
          return;
        }
        else
        {
          myIncompleteProcesses.Add(internalPdbNames);
        }
      }

      // Searching and exporting run outside the lock, so different pdbs can be generated in
      // parallel.
      var assemblyPath = TryGetAssemblyPath(assemblyName, pdbSignature);
      if (assemblyPath == null || assemblyPath.IsEmpty)
        pdbPathAction(pdbPath);
      else
        pdbPath = GeneratePdb(pdbFileName, pdbSignature, assemblyPath, pdbPathAction);

      ReadOnlyCollection<Action<FileSystemPath>> actions;
      // Continuations are taken and the key removed under the same lock that registered them, so a
      // request arriving after this point starts a new generation instead of waiting on one that
      // has ended.
      lock (myIncompleteProcesses)
      {
        myIncompleteProcesses.Remove(internalPdbNames);
        actions = myContinuations.GetValuesCollection(internalPdbNames);
        myContinuations.RemoveKey(internalPdbNames);
      }

      // Continuations run outside the lock and get the same result as the first caller, null
      // included.
      foreach (var action in actions)
      {
        action(pdbPath);
      }
    }

    /// <summary>
    /// As above, with the kind of the pdb file: a file found gets startAction with its kind first,
    /// then pdbPathAction gets the path (null or missing when nothing is found) and the same kind.
    /// </summary>
    public void TryGetPdb(string assemblyName, string pdbSignature, Action<DebugInfoType> startAction, Action<FileSystemPath, DebugInfoType> pdbPathAction)
    {
      TryGetPdb(assemblyName, pdbSignature, pdbPath =>
      {
        // Codeview40 is the default, and it is the kind pdbPathAction gets when no file exists.
        var debugInfoType = DebugInfoType.Codeview40;
        if (pdbPath != null && !pdbPath.IsEmpty && pdbPath.ExistsFile)
        {
          // A portable pdb starts with the metadata signature "BSJB", a Windows pdb with the MSF header.
          if (pdbPath.ReadStream(stream => new BinaryReader(stream).ReadInt32() == 0x424A5342))
            debugInfoType = DebugInfoType.Codeview50;
          // startAction is skipped entirely when there is no file.
          startAction(debugInfoType);
        }
        pdbPathAction(pdbPath, debugInfoType);
      });
    }

    private void ShowDoneItem(string infoMessage, FileSystemPath pdbPath)
    {
      // The file name without extension fills two of the item's fields.
      var name = pdbPath.NameWithoutExtension;
      myGenerationManager.AddDoneItem(pdbPath.Name, pdbPath.FullPath, name, name, infoMessage);
    }

    private void ShowInfoItem(string infoMessage, string assemblyName)
    {
      // Builds the pdb name from the bare assembly name, as TryGetPdb does, for messages where no
      // assembly file was found.
      var pdbFileName = assemblyName + ourPdbExtensionWithDot;
      myGenerationManager.AddInfoItem(pdbFileName, pdbFileName, assemblyName, assemblyName, infoMessage);
    }

    private void ShowInfoItem(string infoMessage, FileSystemPath assemblyPath)
    {
      // Used once an assembly file is known: the pdb name comes from the file name, and the
      // assembly's name and full path are reported.
      var pdbFileName = assemblyPath.NameWithoutExtension + ourPdbExtensionWithDot;
      myGenerationManager.AddInfoItem(pdbFileName, pdbFileName, assemblyPath.Name, assemblyPath.FullPath, infoMessage);
    }

    /// <summary>
    /// Returns the generated pdb path or null, and hands the same result to pdbPathAction before
    /// the assembly reference is released.
    /// </summary>
    private FileSystemPath GeneratePdb(string pdbFileName, string pdbSignature, FileSystemPath assemblyPath, Action<FileSystemPath> pdbPathAction)
    {
      try
      {
        IAssemblyCookie assemblyCookie = null;

        // Lets this thread wait until the queued guarded work has added the assembly and the
        // caches are updated.
        var autoReset = new AutoResetEvent(false);

        // Adding the assembly needs the write lock, so it is queued through the reentrancy guard
        // rather than run on this thread.
        myLocks.ReentrancyGuard.ExecuteOrQueueEx("PdbManager", () =>
                                                      {
                                                        try
                                                        {
                                                          using(myLocks.UsingWriteLock())
                                                            assemblyCookie = myAssemblyFactory.AddRef(assemblyPath, "PdbManager", UniversalModuleReferenceContext.Instance);

                                                          // Wait for updating of caches
                                                          myLocks.UsingReadLock().Using(() => myPsiCaches.WaitForCaches("PdbManager", "Cancel"));
                                                        }
                                                        finally
                                                        {
                                                          // Set even when adding fails, so this thread goes on to report no pdb.
                                                          autoReset.Set();
                                                        }
                                                      });
        // Blocks the requesting thread until the queued action has finished, whether or not it
        // succeeded.
        autoReset.WaitOne();

        // If AddRef threw, assemblyCookie is still null, and this line throws into the catch
        // below, which logs and reports null.
        var pdbPath = GeneratePdb(pdbFileName, pdbSignature, assemblyCookie.AssemblyFile);

        // The callback runs while the assembly is still referenced.
        pdbPathAction(pdbPath);
        // Releasing the reference also needs the write lock; it is queued and not waited for, so
        // the path returns at once.
        myLocks.ReentrancyGuard.ExecuteOrQueue("PdbManager", () =>
                                                      {
                                                        using(myLocks.UsingWriteLock())
                                                          assemblyCookie.Dispose();
                                                      });

        return pdbPath;
      }
      catch (Exception ex)
      {
        // Any failure, export errors included, is logged and reported to the callback as null.
        Logger.LogException(ex);
        pdbPathAction(null);
      }

      return null;
    }

    [CanBeNull]
    private FileSystemPath GeneratePdb(string pdbFileName, string pdbSignature, IAssemblyFile assemblyFile)
    {
      // With no assembly file behind the reference there is nothing to export.
      if(assemblyFile == null)
        return null;

      // Export writes straight into the cache location for this pdb name and signature.
      var pdbPath = myPdbCache.GetPdbFilePath(pdbFileName, pdbSignature);
      
      myPdbGenerationManager.Export(assemblyFile, pdbPath);
      
      // The path is returned without checking that the file was written; the DebugInfoType
      // overload of TryGetPdb checks ExistsFile before reading it.
      return pdbPath;
    }

    /// <summary>
    /// Finds the assembly location
    /// </summary>
    /// <param name="assemblyName">The name of the assembly without extension</param>
    /// <param name="pdbSignature">The signature of assembly pdb</param>
    /// <returns>
    /// null -> pdb is not generated because the assembly was not found or is excluded by the settings
    /// nonempty path returned
    /// </returns>
    [CanBeNull]
    private FileSystemPath TryGetAssemblyPath(string assemblyName, string pdbSignature)
    {
      // Read once, so the whole lookup uses one filter value.
      var settings = myAssemblyFilterProperty.Value;
      
      // Each source keeps only files whose pdb signature matches, so same-named assemblies from
      // other builds drop out here.
      IList<FileSystemPath> searchAssembliesFilesNames = WithPdbSignature(GetAssemblyExplorerAssembliesFileNames(assemblyName), pdbSignature);
      IList<FileSystemPath> frameworkAssembliesFilesNames = WithPdbSignature(GetFrameworkAssembliesFileNames(assemblyName), pdbSignature);
      IList<FileSystemPath> gacAssemblyFileNames = WithPdbSignature(GetGacAssembliesFileNames(assemblyName), pdbSignature);

      // Order matters: First() below prefers Assembly Explorer paths, then framework, then GAC.
      var allAssemblies = new List<FileSystemPath>();
      allAssemblies.AddRange(searchAssembliesFilesNames);
      allAssemblies.AddRange(frameworkAssembliesFilesNames);
      allAssemblies.AddRange(gacAssemblyFileNames);

      // The in-memory fallbacks are consulted only when none of the three main sources has a
      // match.
      if (allAssemblies.Count == 0)
      {
        // A path cached by signature is taken as is, without the signature check.
        var path = myInMemoryAssemblyPathCache.TryGetCachedAssemblyPathByPdbSignature(pdbSignature);
        if (path != null)
          allAssemblies.Add(path);
        else
        {
          allAssemblies.AddRange(WithPdbSignature(myInMemoryAssemblyPathCache.GetAssemblyPaths(assemblyName), pdbSignature));
          // Scanning running processes is the last resort and runs only when the signature lookup
          // missed.
          allAssemblies.AddRange(WithPdbSignature(GetMemoryModulesFileNames(assemblyName), pdbSignature));
        }
      }

      if (allAssemblies.Count == 0)
      {
        // Reported by assembly name, since no file path exists.
        ShowInfoItem(string.Format("Can not generate pdb because assembly {0} with pdb signature {1} is not found", assemblyName, pdbSignature), assemblyName);
        return null;
      }

      // Filters look at whole source lists: e.g. under ExceptGac an assembly that matches both in
      // Assembly Explorer and in the GAC is refused.
      switch (settings)
      {
        case SymbolServerAssemblyFilter.ExceptFramework:
        {
          if (frameworkAssembliesFilesNames.Count > 0)
          {
            var path = frameworkAssembliesFilesNames.First();

            ShowInfoItem(string.Format("Pdb has not been generated because assembly {0} with pdb signature {1} is from .Net Framework", assemblyName, pdbSignature), path);
            return null;
          }
          break;
        }
        case SymbolServerAssemblyFilter.ExceptGac:
        {
          if (gacAssemblyFileNames.Count > 0)
          {
            var path = gacAssemblyFileNames.First();

            ShowInfoItem(string.Format("Pdb has not been generated because assembly {0} with pdb signature {1} is located in GAC", assemblyName, pdbSignature), path);
            return null;
          }
          break;
        }
        case SymbolServerAssemblyFilter.ExceptNuGetCache:
        {
          // Every candidate, not only the first, is tested against the NuGet packages cache
          // folder.
          var path = allAssemblies.FirstOrDefault(p => myNuGetPackagesCacheStructure.CacheFolder.IsPrefixOf(p));
          if (path != null)
          {
            ShowInfoItem(string.Format("Pdb has not been generated because assembly {0} with pdb signature {1} is located in NuGet packages cache", assemblyName, pdbSignature), path);
            return null;
          }
          break;
        }
        case SymbolServerAssemblyFilter.OnlyAssemblyExplorer:
        {
          // This filter returns an Assembly Explorer path directly and ignores other sources even
          // when they match; fallback paths alone are always refused here.
          if (searchAssembliesFilesNames.Count == 0)
          {
            var path = allAssemblies.First();
            ShowInfoItem(string.Format("Pdb has not been generated because assembly {0} with pdb signature {1} is not in Assembly Explorer", assemblyName, pdbSignature), path);
            return null;
          }
          return searchAssembliesFilesNames.First();
        }
      }

      // Reached for filters that let the assembly through and for any filter value not listed
      // above.
      return allAssemblies.First();
    }

    private IList<FileSystemPath> WithPdbSignature(IEnumerable<string> locations, string pdbSignature)
    {
      // Parses each location and keeps those that TestAssembly accepts, in input order.
      var result = new List<FileSystemPath>();
      foreach (var location in locations)
      {
        FileSystemPath path;
        if (TestAssembly(location, pdbSignature, out path))
          result.Add(path);
      }

      return result;
    }

    /// <summary>
    /// The same for locations that are paths already.
    /// </summary>
    private IList<FileSystemPath> WithPdbSignature(IEnumerable<FileSystemPath> locations, string pdbSignature)
    {
      return WithPdbSignature(locations.Select(location => location.FullPath), pdbSignature);
    }

    private bool TestAssembly(string assemblyLocation, string pdbSignature, out  FileSystemPath assemblyPath)
    {
      // An unparseable location gives an empty path and is rejected, as is a file the assembly
      // info cache marks as broken.
      assemblyPath = FileSystemPath.TryParse(assemblyLocation);
      if(assemblyPath.IsEmpty || AssemblyExplorerUtil.AssemblyIsBroken(assemblyPath, myAssemblyInfoCache))
      {
        return false;
      }

      // Signatures compare ignoring case, so "ab12" matches "AB12".
      return pdbSignature.Equals(PdbUtils.GetPdbSignature(assemblyPath), System.StringComparison.OrdinalIgnoreCase);
    }

    private IEnumerable<string> GetMemoryModulesFileNames(string assemblyName)
    {
      var result = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

      try
      {
        // Every process is scanned; one whose modules can't be read is skipped by the inner catch,
        // and only a failure to list processes is logged.
        var processes = Process.GetProcesses();
        foreach (var process in processes)
        using (process)
        {
          try
          {
            foreach (var module in process.Modules)
            {
              var pm = module as ProcessModule;
              if (pm != null)
              {
                // Prefix match: "Foo" also picks up "FooBar.dll"; the signature check later drops
                // wrong files.
                if (pm.ModuleName.StartsWith(assemblyName, System.StringComparison.OrdinalIgnoreCase))
                {
                  result.Add(pm.FileName);
                }
              }
            }
          }
          catch (Exception) {}
        }
      }
      catch (Exception ex)
      {
        Logger.LogError("Can not find assembly {0} in memory ({1})", assemblyName, ex.Message);
      }

      return result;
    }

    private IEnumerable<string> GetGacAssembliesFileNames(string assemblyName)
    {
      var result = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
      foreach (var gacItem in myGacScanner.GetItemsImmediate())
      {
        // GAC entries must match the name exactly, ignoring case.
        if (gacItem.Name.Equals(assemblyName, System.StringComparison.OrdinalIgnoreCase))
          result.Add(gacItem.Location);
      }

      return result;
    }

    private IEnumerable<string> GetFrameworkAssembliesFileNames(string assemblyName)
    {
      var result = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
      // Prefix wildcard: "System" also matches "System.Core.dll" and other files; the signature
      // check later removes those that don't fit.
      var pattern = assemblyName + "*";
      foreach (var platformInfo in myPlatformManager.GetAllPlatformInfos())
      {
        foreach (var path in platformInfo.PlatformFolders)
        {
          foreach (var file in path.GetChildFiles(pattern))
          {
            result.Add(file.FullPath);
          }
        }

        // Additional assembly folders are searched the same way as platform folders.
        foreach (var path in platformInfo.AdditionalAssemblyFolders)
        {
          foreach (var file in path.GetChildFiles(pattern))
          {
            result.Add(file.FullPath);
          }
        }
      }

      return result;
    }

    private IEnumerable<string> GetAssemblyExplorerAssembliesFileNames(string assemblyName)
    {
      var files = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
      // With no Assembly Explorer open the result is empty and nothing is queued.
      if (myAssemblyExplorerManager.Opened != null)
      {
        var autoResetEvent = new AutoResetEvent(false);
        // The tree is walked in a guarded, queued action while this thread waits; the finally sets
        // the event even if the walk throws, so the wait cannot hang on an exception.
        myLocks.ReentrancyGuard.ExecuteOrQueueEx("GetAssemblyExplorerAssembliesFileNames", () =>
                                                                                      {
                                                                                        try
                                                                                        {
                                                                                          CollectAssemblyPaths(files,
                                                                                                               assemblyName,
                                                                                                               myAssemblyExplorerManager.Opened.
                                                                                                                 Descriptor
                                                                                                                 .AssemblyExplorerModel.Root);
                                                                                        }
                                                                                        finally
                                                                                        {
                                                                                          autoResetEvent.Set();
                                                                                        }
                                                                                      });
        autoResetEvent.WaitOne();
      }

      return files;
    }

    private void CollectAssemblyPaths(HashSet<string> files, string assemblyName, IExplorerNode node)
    {
      // Depth-first walk: an assembly file node ends the descent, and project file nodes are
      // skipped with their whole subtree.
      var assemblyFileNode = node as IAssemblyFileNode;
      if (assemblyFileNode != null)
      {
        var assemblyFile = assemblyFileNode.GetAssemblyFile();
        // Nodes with no assembly file, or whose name differs beyond case, are passed over.
        if (assemblyFile != null && assemblyFile.Name.Equals(assemblyName, System.StringComparison.OrdinalIgnoreCase))
        {
          files.Add(assemblyFile.Location.FullPath);
        }

        return;
      }

      if (node is IProjFileNode)
        return;

      foreach (var child in node.GetChildren())
      {
        CollectAssemblyPaths(files, assemblyName, child);
      }
    }
  }
}
