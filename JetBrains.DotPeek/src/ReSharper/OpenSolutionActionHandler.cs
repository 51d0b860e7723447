/*
 * Menu action that lets the user pick a .sln file and opens it in place of the current solution.
 * The dialog and path checks run on the calling thread. Closing and opening are queued under a
 * read lock and done inside a write lock. Opening the assembly explorer is queued as a separate
 * step.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;
using Microsoft.Win32;

namespace JetBrains.DotPeek.ReSharper
{
  [Action("Open Solution…")]
  public class OpenSolutionActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Always enabled, whatever the context holds.
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var shellLocks = Shell.Instance.GetComponent<IShellLocks>();
      var solutionManager = Shell.Instance.GetComponent<SolutionManagerImpl>();
      var fileDialog = new OpenFileDialog
      {
        CheckFileExists = true,
        AddExtension = false,
        ValidateNames = true,
        Filter = "Solution files (*.sln)|*.sln"
      };
      var dialogResult = fileDialog.ShowDialog();
      // ShowDialog returns a nullable bool; cancel gives false, and a null result also returns
      // here.
      if (dialogResult != true)
        return;
      var solutionPath = FileSystemPath.TryParse(fileDialog.FileName);
      if (!solutionPath.ExistsFile)
        return;
      shellLocks.QueueReadLock("OpenSolution", () =>
      {
        using (shellLocks.UsingWriteLock())
        {
          // Any open solution is closed first, so only one solution is open at a time.
          if (solutionManager.CurrentSolution != null)
            solutionManager.CloseSolution(solutionManager.CurrentSolution);
          var solution = solutionManager.OpenExistingSolution(solutionPath);
          // Queued rather than called directly, so the explorer opens in a later step, after the
          // solution open has returned.
          shellLocks.Queue("OpenAssemblyExplorerTree",
            () => solution.GetComponent<IAssemblyExplorerManager>().Open());
        }
      });
    }
  }
}
