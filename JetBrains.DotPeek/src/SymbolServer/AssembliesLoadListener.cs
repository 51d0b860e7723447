/*
 * Collects file paths of assemblies seen in CLR runtime tracing records and looks them up by PDB
 * name and signature or by assembly name. It also adds a menu action that writes a text dump of
 * loaded assemblies, processes, their modules and debug signatures. The cache's constructor
 * subscribes to new trace records. Every record with an absolute IL path adds that path to a path
 * set, and records that also carry PDB data are keyed by PDB name plus signature in a dictionary.
 * One lock guards both collections for the handler and the lookup methods. A signature lookup
 * tries the dictionary first and otherwise scans the assemblies currently running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Infra;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Controls;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Util;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class InMemoryAssemblyPathCache
  {
    private readonly EtwClrSessionManager myEtwManager;
    private readonly ILogger myLogger;

    [NotNull]
    private readonly object myLock = new object();

    /// <summary>
    /// Holds only records that carry PDB data, keyed by PDB file name without extension plus
    /// signature string, both compared case-insensitively; a later record with the same key
    /// replaces the earlier path.
    /// </summary>
    [NotNull]
    private readonly Dictionary<Pair<string, string>, FileSystemPath> myPdbNameAndSignatureToPath =
      new Dictionary<Pair<string, string>, FileSystemPath>(new NameSignaturePairComparer());

    /// <summary>
    /// Holds the IL path of every accepted record, with or without PDB data; GetAssemblyPaths
    /// searches it by file name.
    /// </summary>
    [NotNull]
    private readonly HashSet<FileSystemPath> myPathCache = new HashSet<FileSystemPath>();

    public InMemoryAssemblyPathCache([NotNull] Lifetime lifetime, [NotNull] EtwClrSessionManager etwManager)
    {
      if (lifetime == null) throw new System.ArgumentNullException("lifetime");
      if (etwManager == null) throw new System.ArgumentNullException("etwManager");
      myEtwManager = etwManager;
      myLogger = Util.Logging.Logger.GetLogger(typeof(InMemoryAssemblyPathCache));
      // The handler runs for each record added to the trace record collection until the
      // component's lifetime ends, and it locks because lookups read the same collections.
      myEtwManager.EtwClrRecords.AddRemove.Advise_Add(
        lifetime, args =>
                    {
                      lock (myLock)
                      {
                        var record = args.Value as EtwClrModuleRecord_V0;
                        // Records that are not module records or have no IL path carry nothing to
                        // cache.
                        if (record == null || string.IsNullOrEmpty(record.ModuleILPath)) return;

                        var fileSystemPath = FileSystemPath.TryParse(record.ModuleILPath);
                        // Relative or unparsable paths are dropped, so both collections hold only
                        // absolute paths.
                        if (!fileSystemPath.IsAbsolute) return;

                        // Only records of this kind expose the PDB build path, signature and age,
                        // so only they can be found by signature later.
                        var v2 = record as EtwClrModuleRecord_V2;
                        if (v2 != null)
                        {
                          string pdbName = Metadata.Debug.Pdb.PdbUtils.GetPdbFileNameWithoutExtension(v2.ManagedPdbBuildPath);
                          // The signature string is built from both the signature and the age, so
                          // two builds that share a signature but differ in age get separate keys.
                          string pdbSignature =
                            Metadata.Debug.Pdb.PdbUtils.GeneratePdbSignatureString(v2.ManagedPdbSignature, v2.ManagedPdbAge);
                          var key = new Pair<string, string>(pdbName, pdbSignature);
                          if (myPdbNameAndSignatureToPath.ContainsKey(key))
                            myPdbNameAndSignatureToPath[key] = fileSystemPath;
                          else
                            myPdbNameAndSignatureToPath.Add(key, fileSystemPath);
                        }
                        // The set already ignores duplicates; a path loaded by several records is
                        // stored once.
                        if (!myPathCache.Contains(fileSystemPath))
                          myPathCache.Add(fileSystemPath);
                      }

                      myLogger.Verbose(
                        "Etw records accepted. {0} v2 records and {1} v0 records in cache",
                        myPdbNameAndSignatureToPath.Count,
                        myPathCache.Count);
                    });
    }

    [CanBeNull]
    public FileSystemPath TryGetCachedAssemblyPathByPdbSignature([NotNull] string pdbName, [NotNull] string pdbSignature)
    {
      if (pdbName == null) throw new System.ArgumentNullException("pdbName");
      if (pdbSignature == null) throw new System.ArgumentNullException("pdbSignature");

      // The lock is taken inside TryGetPathFromCache and released before the slower scan of
      // running assemblies begins.
      var path = TryGetPathFromCache(pdbName, pdbSignature);
      if (path != null) return path;  // ok, we've already got the path in the cache
      
      // The predicate stores a match in the captured path variable and returns true for it;
      // returning false rejects the record.
      myEtwManager.GetRunningAssemblies(record =>
                                        {
                                          var v2 = record as EtwClrModuleRecord_V2;
                                          if (v2 == null) return false;

                                          var fileSystemPath = FileSystemPath.TryParse(v2.ModuleILPath);
                                          if (fileSystemPath.IsAbsolute)
                                          {
                                            string pdbFilename =
                                              Metadata.Debug.Pdb.PdbUtils.GetPdbFileNameWithoutExtension(v2.ManagedPdbBuildPath);
                                            string pdbSig =
                                              Metadata.Debug.Pdb.PdbUtils.GeneratePdbSignatureString(
                                                v2.ManagedPdbSignature,
                                                v2.ManagedPdbAge);

                                            // Both sides are compared case-insensitively, matching
                                            // the dictionary comparer, so "Foo" with signature
                                            // "ab12" matches "foo" with "AB12".
                                            if (string.Equals(pdbName, pdbFilename, StringComparison.OrdinalIgnoreCase)
                                                && string.Equals(pdbSig, pdbSignature, StringComparison.OrdinalIgnoreCase))
                                            {
                                              path = fileSystemPath;
                                              return true;
                                            }
                                          }
                                          return false;
                                        });
      return path;
    }

    [NotNull]
    public IEnumerable<FileSystemPath> GetAssemblyPaths(string assemblyName)
    {
      // The matches are copied into a new set under the lock so the caller can enumerate them
      // after the lock is released.
      var result = new HashSet<FileSystemPath>();
      lock (myLock)
      {
        foreach (var fileSystemPath in myPathCache)
        {
          if (fileSystemPath.NameWithoutExtension.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
            result.Add(fileSystemPath);
        }
      }
      return result;
    }

    [CanBeNull]
    private FileSystemPath TryGetPathFromCache([NotNull] string pdbName, [NotNull] string pdbSignature)
    {
      var key = new Pair<string, string>(pdbName, pdbSignature);
      lock (myLock)
      {
        FileSystemPath path;
        if (myPdbNameAndSignatureToPath.TryGetValue(key, out path))
          return path;
      }
      return null;
    }

    /// <summary>
    /// Makes the dictionary key case-insensitive on both parts, consistent with the string
    /// comparison used in the running-assembly scan.
    /// </summary>
    private class NameSignaturePairComparer : IEqualityComparer<Pair<string, string>>
    {
      public bool Equals(Pair<string, string> x, Pair<string, string> y)
      {
        return x.First.Equals(y.First, StringComparison.OrdinalIgnoreCase) &&
               x.Second.Equals(y.Second, StringComparison.OrdinalIgnoreCase);
      }

      public int GetHashCode(Pair<string, string> pair)
      {
        int hashFirst = StringComparer.OrdinalIgnoreCase.GetHashCode(pair.First);
        int hashSecond = StringComparer.OrdinalIgnoreCase.GetHashCode(pair.Second);
        // Multiplying the first hash before the XOR keeps swapped pairs apart: (a, b) and (b, a)
        // would give equal hashes with a plain XOR.
        return (hashFirst * 397) ^ hashSecond;
      }
    }
  }

  [Action("Show loaded assemblies")]
  public class ShowAllLoadedAssembliesActionHandler : IExecutableAction
  {
    /// <summary>
    /// Always returns true, so the action is offered in every context.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null) return;

      var assemblyInfoCache = solution.TryGetComponent<AssemblyInfoDatabase>();
      // The dump needs the solution's assembly info database to skip broken assemblies, so without
      // a solution or that component nothing is written.
      if (assemblyInfoCache == null) return;

      Utils.DumpUtil.DumpToNotepad(
        writer =>
        {
          writer.WriteLine("Current AppDomain:");
          foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
          {
            var location = "";
            // Assembly.Location throws for dynamic assemblies, so those are listed by their string
            // form and runtime type instead.
            try
            {
              location = assembly.Location;
            }
            catch (Exception)
            {
              location = "dynamic " + assembly + " " + assembly.GetType();
            }
            writer.WriteLine("{0}: {1}, {2}", location, assembly.FullName, assembly.GlobalAssemblyCache ? "GAC" : "?");
          }

          writer.WriteLine();
          writer.WriteLine("Processes:");

          // filenames collects every distinct module file across all processes; processForFile
          // maps each module file to the main-module paths of the processes that load it.
          var filenames = new HashSet<string>();
          var processForFile = new OneToSetMap<string, string>();
          foreach (var process in Process.GetProcesses())
          using (process)
          {
            var filename = "";
            // Reading the main module can throw, for example when access to the process is denied,
            // so such processes are listed with "?".
            try
            {
              filename = process.MainModule.FileName;
            }
            catch (Exception)
            {
              filename = "?";
            }
            writer.WriteLine(
              "Id {0}, {1}, {2}, {3}", process.Id, process.ProcessName, process.MainWindowTitle, filename);

            writer.WriteLine("Modules:");
            // Enumerating modules can fail the same way, so the error text is written and the dump
            // continues with the next process.
            try
            {
              foreach (var moduleObj in process.Modules)
              {
                var module = moduleObj as ProcessModule;
                if (module == null)
                  writer.WriteLine(moduleObj);
                else
                {
                  var versionInfo = module.FileVersionInfo;
                  writer.WriteLine(
                    "{0}: {1} {2}",
                    module.FileName,
                    module.ModuleName,
                    module.ModuleName == versionInfo.OriginalFilename ? "" : versionInfo.OriginalFilename);
                  filenames.Add(module.FileName);
                  processForFile.Add(module.FileName, filename);
                }
              }
            }
            catch (Exception exception)
            {
              writer.WriteLine("Error: " + exception.Message);
            }
            writer.WriteLine();
          }
          
          // Each module file found above is listed once, even if many processes load it.
          writer.WriteLine("Supported assemblies and their pdb signatures: ");
          foreach (var filename in filenames)
          {
            var filePath = FileSystemPath.TryParse(filename);
            // Empty paths and assemblies the database marks as broken are skipped before reading
            // their debug directories.
            if (filePath.IsEmpty || assemblyInfoCache.AssemblyIsBroken(filePath))
              continue;

            var debugInfos = Metadata.Debug.Pdb.PdbUtils.GetDebugInfos(filePath);
            if (debugInfos.Count > 0)
            { 
              // A single Codeview40 entry is written on the same line as the file name. Otherwise
              // each entry gets its own line, followed by a "file ..." line. Any debug info type
              // other than the four handled throws.
              if (debugInfos.Count == 1 && debugInfos[0].Type == Metadata.Utils.PE.Directories.DebugInfoType.Codeview40)
              {
                var pdbSignature = Metadata.Debug.Pdb.PdbUtils.GeneratePdbSignatureString(debugInfos[0]);
                writer.Write("{0}, pdb {1}, file {2} (", pdbSignature, debugInfos[0].PdbFile, filename);
              }
              else
              {
                foreach (var info in debugInfos)
                {
                  switch (info.Type)
                  {
                    case Metadata.Utils.PE.Directories.DebugInfoType.Codeview40:
                    case Metadata.Utils.PE.Directories.DebugInfoType.Codeview50:
                      writer.WriteLine(
                        "{0}, pdb {1}", Metadata.Debug.Pdb.PdbUtils.GeneratePdbSignatureString(info), info.PdbFile);
                      break;
                    case Metadata.Utils.PE.Directories.DebugInfoType.EmbeddedPortable:
                      writer.WriteLine("EmbeddedPortable");
                      break;
                    case Metadata.Utils.PE.Directories.DebugInfoType.Deterministic:
                      writer.WriteLine("Deterministic");
                      break;
                    default:
                      throw new ArgumentOutOfRangeException();
                  }
                }
                writer.Write("file {0} (", filename);
              }

              // Appends the main-module file name of every process that loaded this module, giving
              // lines like "file C:\m.dll (a.exe, b.exe, )".
              foreach (var procName in processForFile[filename])
              {
                var path = FileSystemPath.TryParse(procName);
                if (!path.IsEmpty)
                  writer.Write(path.Name + ", ");
              }
              writer.WriteLine(")");
            }
          }
        });
    }
  }
}
