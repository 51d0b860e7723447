/*
 * Lets the user pick a .sln file and opens it as the current solution. The dialog runs first; the
 * path must exist before anything else happens. The switch is queued under a read lock and done
 * under a write lock: any open solution is closed, the chosen one is opened, and opening the
 * assembly explorer tree is queued as a separate step after the solution is loaded.
 */
using System;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;
using Microsoft.Win32;
using IShellLocksEx = JetBrains.Application.Threading.IShellLocksEx;
using IThreading = JetBrains.Application.Threading.IThreading;
using IThreadingEx = JetBrains.Application.Threading.IThreadingEx;

namespace JetBrains.DotPeek.ReSharper
{
   [Action("Open Solution…")]
   public class OpenSolutionActionHandler : IExecutableAction
   {
      #region IExecutableAction Members

      bool IExecutableAction.Update(Application.DataContext.IDataContext context,
                                    Application.UI.Actions.ActionPresentation presentation,
                                    Application.UI.Actions.DelegateUpdate nextUpdate)
      {
         // Always available, whether or not a solution is open.
         return true;
      }

      void IExecutableAction.Execute(Application.DataContext.IDataContext context,
                                     Application.UI.Actions.DelegateExecute nextExecute)
      {
         var shellLocks = Shell.Instance.GetComponent<Application.Threading.IShellLocks>();
         var solutionManager = Shell.Instance.GetComponent<SolutionManagerImpl>();

         // Accepts only existing files with the .sln filter, and no extension is added to what the
         // user types.
         var openFileDialog = new OpenFileDialog
                              {
                                 CheckFileExists = true,
                                 AddExtension = false,
                                 ValidateNames = true,
                                 Filter = "Solution files (*.sln)|*.sln"
                              };

         // ShowDialog returns a nullable bool, so both cancel and a null result stop here.
         if (openFileDialog.ShowDialog() != true)
            return;

         var solutionPath = FileSystemPath.TryParse(openFileDialog.FileName);
         // Guards again against a path that does not exist at this point.
         if (!solutionPath.ExistsFile)
            return;

         // The switch is queued, not run inline, and takes the write lock inside the queued
         // callback, because closing and opening a solution changes shell state.
         IShellLocksEx.QueueReadLock(shellLocks, "OpenSolution", () =>
         {
            using (IShellLocksEx.UsingWriteLock(shellLocks))
            {
               // Close current?
               if (solutionManager.CurrentSolution != null)
                  solutionManager.CloseSolution(solutionManager.CurrentSolution);

               // Opening happens while still under the write lock taken above.
               var solution = solutionManager.OpenExistingSolution(solutionPath);

               // Opening the assembly explorer is queued separately, so it runs after this locked
               // block has finished.
               IThreadingEx.Queue((IThreading) shellLocks, "OpenAssemblyExplorerTree",
                                  () =>
                                  {
                                     solution.GetComponent<JetBrains.ReSharper.ExternalSources.AssemblyExplorer.IAssemblyExplorerManager>()
                                             .Open();
                                  });
            }
         });
      }

      #endregion
   }
}
