/*
 * Writes a diagnostic report through Dumper.DumpToNotepad, and does nothing unless the context
 * holds a solution that has an AssemblyInfoDatabase. The report has three sections. First come the
 * assemblies loaded in the current AppDomain, with their paths and GAC flags. Next comes every
 * process on the machine, with its main module and loaded modules. Last comes debug information
 * for each distinct module file. The process pass fills allAssemblies and pdbFilesMap, and the
 * final section reads both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Application.DataContext;
using JetBrains.Application.Diagnostics;
using JetBrains.Application.Infra;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.Resources;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;
using JetBrains.Util.dataStructures;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "DumpLoadedAssembliesActionText")]
  public class ShowAllLoadedAssembliesAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true; // Always enabled
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);

      if (solution == null) return;
      var assemblyInfoCache = solution.TryGetComponent<AssemblyInfoDatabase>();
      if (assemblyInfoCache == null) return;

      Dumper.DumpToNotepad(writer =>
      {
        writer.WriteLine("Current AppDomain:");
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
          var location = "";
          try
          {
            // If resolving the path throws, the catch writes a description of the assembly in
            // place of its location.
            location = assembly.GetPath().FullPath;
          }
          catch (Exception)
          {
            location = "dynamic " + assembly + " " + assembly.GetType();
          }
          // Assemblies outside the GAC are marked "?" rather than left blank.
          writer.WriteLine("{0}: {1}, {2}", location, assembly.FullName, assembly.GlobalAssemblyCache ? "GAC" : "?");
        }
        writer.WriteLine();

        writer.WriteLine("Processes:");
        var allAssemblies = new HashSet<string>();
        var pdbFilesMap = new OneToSetMap<string, string>();
        // Each Process object is disposed at the end of its own block by the using statement.
        foreach (var process in Process.GetProcesses())
        using (process)
        {
          var mainModule = "";
          try
          {
            // Reading MainModule can throw for some processes. The process is then still listed,
            // with "?" as its main module.
            mainModule = process.MainModule.FileName;
          }
          catch (Exception)
          {
            mainModule = "?";
          }
          writer.WriteLine("Id {0}, {1}, {2}, {3}", process.Id, process.ProcessName, process.MainWindowTitle, mainModule);
          writer.WriteLine("Modules:");
          // If enumerating modules throws, the error message is written and the report moves on to
          // the next process. Modules already written for that process stay in the output.
          try
          {
            foreach (var module in process.Modules)
            {
              var processModule = module as ProcessModule;
              if (processModule == null)
              {
                writer.WriteLine(module);
              }
              else
              {
                // The third column is empty when the module name matches the OriginalFilename from
                // its version info; otherwise it shows that original file name.
                writer.WriteLine("{0}: {1} {2}", processModule.FileName, processModule.ModuleName,
                  processModule.ModuleName == processModule.FileVersionInfo.OriginalFilename ? "" : processModule.FileVersionInfo.OriginalFilename);
                allAssemblies.Add(processModule.FileName);
                // The map links each module path to the main-module file names of the processes
                // that loaded it. These names are later listed in parentheses.
                pdbFilesMap.Add(processModule.FileName, mainModule);
              }
            }
          }
          catch (Exception e)
          {
            writer.WriteLine("Error: " + e.Message);
          }
          writer.WriteLine();
        }
        
        // Find all pdb for all assemblies
        writer.WriteLine("Supported assemblies and their pdb signatures: ");
        foreach (var assemblyLocation in allAssemblies)
        {
          var location = JetBrains.Util.VirtualFileSystemPath.TryParse(assemblyLocation, JetBrains.Util.InteractionContext.SolutionContext);
          // A path that fails to parse, or that the assembly info database reports as broken, gets
          // no entry.
          if (!location.IsEmpty && !assemblyInfoCache.AssemblyIsBroken(location))
          {
            var debugInfos = location.ToNativeFileSystemPath().GetDebugInfos();
            if (debugInfos.Count > 0)
            {
              // We need to print pdb signatures only for a single pdb file here. 
              // In all other cases print pdb file names and guids on separate lines.
              if (debugInfos.Count == 1 && debugInfos[0].Type == JetBrains.Metadata.Utils.PE.Directories.DebugInfoType.PDB)
                writer.Write("{0}, pdb {1}, file {2} (",
                  PdbUtils.GeneratePdbSignatureString(debugInfos[0]), debugInfos[0].PdbFile, assemblyLocation);
              else
              {
                // Otherwise each debug entry gets its own line, and the file path follows. Any
                // debug info type not listed in the switch throws ArgumentOutOfRangeException.
                foreach (var debugInfo in debugInfos)
                {
                  switch (debugInfo.Type)
                  {
                    case JetBrains.Metadata.Utils.PE.Directories.DebugInfoType.PDB:
                    case JetBrains.Metadata.Utils.PE.Directories.DebugInfoType.CodeView:
                      writer.WriteLine("{0}, pdb {1}", PdbUtils.GeneratePdbSignatureString(debugInfo), debugInfo.PdbFile);
                      break;
                    case JetBrains.Metadata.Utils.PE.Directories.DebugInfoType.EmbeddedPortable:
                      writer.WriteLine("EmbeddedPortable");
                      break;
                    case JetBrains.Metadata.Utils.PE.Directories.DebugInfoType.Deterministic:
                      writer.WriteLine("Deterministic");
                      break;
                    default:
                      throw new ArgumentOutOfRangeException();
                  }
                }
                writer.Write("file {0} (", assemblyLocation);
              }

              // Completes the line with the processes that loaded this file, each followed by ",
              // ". For example: "sig, pdb a.pdb, file C:\x\a.dll (app.exe, tool.exe, )".
              foreach (var fileName in pdbFilesMap[assemblyLocation])
              {
                var location2 = FileSystemPath.TryParse(fileName);
                if (!location2.IsEmpty)
                  writer.Write(location2.Name + ", ");
              }
              writer.WriteLine(")");
            }
          }
        }
      });
    }
  }
}
