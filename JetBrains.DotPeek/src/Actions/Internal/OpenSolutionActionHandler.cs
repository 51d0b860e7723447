/*
 * Lets the user pick a .sln file with a Win32 open-file dialog and opens it as the current
 * solution. Once the path is checked, the rest runs under a queued read lock. There it closes any
 * open solution, opens the chosen one, and then queues opening of the assembly explorer for the
 * new solution.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;
using Microsoft.Win32;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "OpenSolutionActionText")]
  public class OpenSolutionActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var shellLocks = Shell.Instance.GetComponent<IShellLocks>();
      var solutionManager = Shell.Instance.GetComponent<SolutionManagerImpl>();

      OpenFileDialog openFileDialog = new OpenFileDialog
      {
        CheckFileExists = true,
        AddExtension = false,
        ValidateNames = true,
        Filter = "Solution files (*.sln)|*.sln" 
      };
      // ShowDialog returns a nullable bool, so a cancel and a null result both end the action.
      if (openFileDialog.ShowDialog() != true) return;

      var solutionPath = FileSystemPath.TryParse(openFileDialog.FileName);
      // A path that fails to parse or no longer points to an existing file stops here, before any
      // solution is closed.
      if (!solutionPath.ExistsFile) return;

      shellLocks.QueueReadLock("OpenSolution", () =>
      {
        // The current solution is closed first, so the newly opened one replaces it rather than
        // sitting beside it.
        if (solutionManager.CurrentSolution != null)
          solutionManager.CloseSolution(solutionManager.CurrentSolution);

        var element = solutionManager.OpenExistingSolution(solutionPath.ToVirtualFileSystemPath());
        // OpenExistingSolution can return null. In that case the assembly explorer step is
        // skipped, even though the previous solution has already been closed.
        if (element != null)
        {
          // The explorer step is queued with the solution's close lifetime, which ties its
          // execution to the newly opened solution.
          shellLocks.Queue(element.GetSolutionLifetimes().UntilSolutionCloseLifetime, "OpenAssemblyExplorerTree", 
            () => element.GetComponent<IAssemblyExplorerManager>().Open());
        }
      });
    }
  }

}
