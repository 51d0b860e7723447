/*
 * Diagnostic action that writes a text report through DumpUtil.DumpToNotepad. The report has three
 * parts: assemblies loaded in the current AppDomain, every running process with its modules, and,
 * for each distinct module path, its debug-info (PDB) signatures and the processes that load it.
 * Errors from a single assembly, process or module list are caught and written into the report
 * instead of stopping it. The third part relies on the set of module paths and the
 * path-to-processes map that the process pass fills in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Application.DataContext;
using JetBrains.Application.Infra;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Utils;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;

namespace JetBrains.DotPeek.SymbolServer
{
   [Action("Show loaded assemblies")]
   public class ShowAllLoadedAssembliesActionHandler : IExecutableAction
   {
      bool IExecutableAction.Update(IDataContext context, Application.UI.Actions.ActionPresentation presentation,
                                    Application.UI.Actions.DelegateUpdate nextUpdate)
      {
         return true;
      }

      void IExecutableAction.Execute(IDataContext context, Application.UI.Actions.DelegateExecute nextExecute)
      {
         // Despite the name, this holds the solution from the data context; without one the action
         // does nothing.
         var solutionManager = context.GetData(ProjectModelDataConstants.SOLUTION);
         if (solutionManager == null)
            return;

         // The assembly info database is used later to skip broken assemblies; without it no
         // report is written.
         var assemblyInfoCache = solutionManager.TryGetComponent<AssemblyInfoDatabase>();
         if (assemblyInfoCache == null)
            return;

         DumpUtil.DumpToNotepad(writer =>
         {
            writer.WriteLine("Current AppDomain:");
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
               string location = "";
               try
               {
                  // Location throws for dynamic assemblies, and the catch writes the assembly and
                  // its runtime type instead.
                  location = a.Location;
               }
               catch (Exception)
               {
                  location = "dynamic " + a + " " + a.GetType();
               }
               writer.WriteLine("{0}: {1}, {2}", location, a.FullName, a.GlobalAssemblyCache ? "GAC" : "?");
            }

            writer.WriteLine();
            writer.WriteLine("Processes:");
            // Distinct module file paths seen in any process, in the order used by the PDB section
            // below.
            var hs = new HashSet<string>();
            // Maps each module path to the main-module file names of the processes that load it.
            var map = new OneToSetMap<string, string>();
            foreach (var process in Process.GetProcesses())
            using (process)
            {
               String fileName = "";
               try
               {
                  // Reading the main module can throw, for example for processes this one cannot
                  // inspect; these are shown as "?".
                  fileName = process.MainModule.FileName;
               }
               catch (Exception)
               {
                  fileName = "?";
               }
               writer.WriteLine("Id {0}, {1}, {2}, {3}", process.Id, process.ProcessName, process.MainWindowTitle, fileName);
               writer.WriteLine("Modules:");
               // A failure while enumerating modules ends that process's module list with an error
               // line, and the loop moves on to the next process.
               try
               {
                  foreach (var m in process.Modules)
                  {
                     var module = m as ProcessModule;
                     if (module == null)
                     {
                        writer.WriteLine(m);
                        continue;
                     }

                     // The original file name from version info is added only when it differs from
                     // the module name.
                     writer.WriteLine("{0}: {1} {2}", module.FileName, module.ModuleName,
                                      module.ModuleName == module.FileVersionInfo.OriginalFilename
                                         ? ""
                                         : module.FileVersionInfo.OriginalFilename);
                     hs.Add(module.FileName);
                     map.Add(module.FileName, fileName);
                  }
               }
               catch (Exception e)
               {
                  writer.WriteLine("Error: " + e.Message);
               }
               writer.WriteLine();
            }
            writer.WriteLine("Supported assemblies and their pdb signatures: ");
            foreach (var item in hs)
            {
               var fsp = FileSystemPath.TryParse(item);
               // Paths that do not parse are skipped.
               if (fsp.IsEmpty)
                  continue;
               // Assemblies that the database marks as broken are left out of the PDB section.
               if (assemblyInfoCache.AssemblyIsBroken(fsp))
                  continue;
               var infos = PdbUtils.GetDebugInfos(fsp);
               // Modules with no debug directory entries are not listed.
               if (infos.Count <= 0)
                  continue;
               // A single CodeView entry is written inline together with the file name.
               if (infos.Count == 1 && infos[0].Type == DebugInfoType.CODEVIEW)
               {
                  writer.Write("{0}, pdb {1}, file {2} (", PdbUtils.GeneratePdbSignatureString(infos[0]), infos[0].PdbFile,
                               item);
               }
               else
               {
                  // With several entries, each is written on its own line before the file name.
                  foreach (var info in infos)
                  {
                     switch (info.Type)
                     {
                        case DebugInfoType.REPRODUCIBLE:
                        case DebugInfoType.CODEVIEW:
                           writer.WriteLine("{0}, pdb {1}", PdbUtils.GeneratePdbSignatureString(info), info.PdbFile);
                           break;
                        case DebugInfoType.EMBEDDED_PORTABLE:
                           writer.WriteLine("EmbeddedPortable");
                           break;
                        case DebugInfoType.DETERMINISTIC:
                           writer.WriteLine("Deterministic");
                           break;
                        default:
                           // Any other debug-info type throws out of the dump callback.
                           throw new ArgumentOutOfRangeException();
                     }
                  }
                  writer.Write("file {0} (", item);
               }
               // Lists only the file names of the processes that load this module, followed by a
               // closing parenthesis.
               foreach (var process in map[item])
               {
                  var fsp2 = FileSystemPath.TryParse(process);
                  if (fsp2.IsEmpty)
                     continue;
                  writer.Write(fsp2.Name + ", ");
               }
               writer.WriteLine(")");
            }
         });
      }
   }
}
