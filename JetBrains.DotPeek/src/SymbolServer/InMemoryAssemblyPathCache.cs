/*
 * Keeps, under one lock, two collections built from ETW CLR module records: every absolute IL path
 * reported, and for version 2 records a map from PDB name, signature and age to that path. The
 * constructor subscribes for the lifetime it is given, so both collections grow as records arrive.
 * Lookups by PDB try the map first and then scan the currently running assemblies through the
 * session manager, without storing what the scan finds. Lookup by assembly name reads only the
 * path set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.ProjectModel;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class InMemoryAssemblyPathCache
  {
    /// <summary>
    /// Keyed by PDB name, signature and age; a later record with the same key overwrites the
    /// earlier path, so the last reported module wins.
    /// </summary>
    readonly Dictionary<PdbNameAndSignature, FileSystemPath> myPdbNameAndSignatureToPath = new Dictionary<PdbNameAndSignature, FileSystemPath>();
    /// <summary>
    /// Paths from every accepted record, v2 ones included; this set alone serves lookup by assembly
    /// name.
    /// </summary>
    readonly HashSet<FileSystemPath> myPathCache = new HashSet<FileSystemPath>();
    /// <summary>
    /// Guards both collections, which the record handler writes and the lookups read.
    /// </summary>
    readonly object myLock = new object();

    readonly EtwClrSessionManager myEtwManager;
    readonly ILogger myLogger = Logger.GetLogger(typeof(InMemoryAssemblyPathCache));

    public InMemoryAssemblyPathCache(Lifetime lifetime, [NotNull] EtwClrSessionManager etwManager)
    {
      if (etwManager == null) throw new ArgumentNullException("etwManager");
      myEtwManager = etwManager;

      // The handler stays subscribed until the lifetime passed in ends.
      myEtwManager.AdviseAddRecord(lifetime, record =>
      {
        lock (myLock)
        {
          EtwClrModuleRecord_V0 moduleRecord = record as EtwClrModuleRecord_V0;
          if (moduleRecord == null || string.IsNullOrEmpty(moduleRecord.ModuleILPath)) return;

          var path = FileSystemPath.TryParse(moduleRecord.ModuleILPath);
          // Relative paths are dropped, so every cached path is absolute.
          if (!path.IsAbsolute) return;

          var moduleRecordV2 = moduleRecord as EtwClrModuleRecord_V2;
          if (moduleRecordV2 != null)
          {
            var pdbNameAndSignature = new PdbNameAndSignature(moduleRecordV2.ManagedPdbBuildPath, moduleRecordV2.ManagedPdbSignature, moduleRecordV2.ManagedPdbAge);
            // Example: two loads of the same build report one key, so the map keeps one entry
            // pointing at the second path.
            if (myPdbNameAndSignatureToPath.ContainsKey(pdbNameAndSignature))
              myPdbNameAndSignatureToPath[pdbNameAndSignature] = path;
            else
              myPdbNameAndSignatureToPath.Add(pdbNameAndSignature, path);
          }
          // Duplicate paths collapse to one entry.
          if (!myPathCache.Contains(path))
            myPathCache.Add(path);
        }
        // The second count is the number of distinct paths, which includes those from v2 records.
        myLogger.Verbose("ETW record accepted. {0} v2 records and {1} v0 records in the cache.", myPdbNameAndSignatureToPath.Count, myPathCache.Count);
      });
    }

    /// <summary>
    /// Tries the map first. On a miss it scans running assemblies for the v2 record whose key
    /// equals pdb and returns that path, or null if none matches. A path found by the scan is not
    /// added to the map, so a later call scans again.
    /// </summary>
    [CanBeNull]
    public FileSystemPath TryGetCachedAssemblyPathByPdbSignature([NotNull] PdbNameAndSignature pdb)
    {
      if (pdb == null) throw new ArgumentNullException("pdb");

      var fileSystemPath = TryGetPathFromCache(pdb);
      if (fileSystemPath != null)
        return fileSystemPath;

      myEtwManager.GetRunningAssemblies(record =>
        {
          var moduleRecord = record as EtwClrModuleRecord_V2;
          if (moduleRecord == null) return false;

          var path = FileSystemPath.TryParse(moduleRecord.ModuleILPath);
          if (!path.IsAbsolute) return false;

          var pdbKey = new PdbNameAndSignature(moduleRecord.ManagedPdbBuildPath, moduleRecord.ManagedPdbSignature, moduleRecord.ManagedPdbAge);

          if (pdb.Equals(pdbKey))
          {
            // Assigned to the local the lambda closes over, so the outer method returns it after
            // the scan.
            fileSystemPath = path;
            return true;
          }

          return false;
        });
      return fileSystemPath;
    }

    /// <summary>
    /// As above, for a caller that knows the signature alone: the PDB of that signature, whatever its name.
    /// </summary>
    [CanBeNull]
    public FileSystemPath TryGetCachedAssemblyPathByPdbSignature([NotNull] string pdbSignature)
    {
      // Picks the first map key whose Signature matches ignoring case, in dictionary order if
      // several names share it; failing that, it scans running v2 records the same way.
      PdbNameAndSignature pdb;
      lock (myLock)
        pdb = myPdbNameAndSignatureToPath.Keys.FirstOrDefault(key => string.Equals(key.Signature, pdbSignature, StringComparison.OrdinalIgnoreCase));
      if (pdb == null)
        myEtwManager.GetRunningAssemblies(record =>
        {
          var moduleRecord = record as EtwClrModuleRecord_V2;
          var pdbKey = moduleRecord == null ? null : new PdbNameAndSignature(moduleRecord.ManagedPdbBuildPath, moduleRecord.ManagedPdbSignature, moduleRecord.ManagedPdbAge);
          // Reassigned for each record visited, so after the scan it holds the matching key or
          // null.
          pdb = pdbKey != null && string.Equals(pdbKey.Signature, pdbSignature, StringComparison.OrdinalIgnoreCase) ? pdbKey : null;
          return pdb != null;
        });
      // The key is resolved again by the other overload, from the map or through a second scan.
      return pdb == null ? null : TryGetCachedAssemblyPathByPdbSignature(pdb);
    }

    [CanBeNull]
    FileSystemPath TryGetPathFromCache(PdbNameAndSignature pdbKey)
    {
      lock (myLock)
      {
        FileSystemPath path;
        if (myPdbNameAndSignatureToPath.TryGetValue(pdbKey, out path))
          return path;
      }
      return null;
    }

    /// <summary>
    /// Matches are copied into a new set under the lock, so the caller can enumerate the result
    /// while records keep arriving. Example: cached a\Foo.dll and b\foo.exe both match "foo".
    /// </summary>
    [NotNull]
    public IEnumerable<FileSystemPath> GetAssemblyPaths(string assemblyName)
    {
      HashSet<FileSystemPath> path = new HashSet<FileSystemPath>();
      lock (myLock)
      {
        foreach (FileSystemPath p in myPathCache)
        {
          if (p.NameWithoutExtension.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
          {
            path.Add(p);
          }
        }
      }
      return path;
    }
  }
}
