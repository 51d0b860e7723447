/*
 * A base for process explorer actions that act on one file path. GetPath maps the tree selection
 * to file paths through ProcessExplorer. Update enables the action only when exactly one path
 * results. Execute runs the lookup again and passes that path to the subclass's PathAction.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  public abstract class ProcessExplorerPathActionBase : INeedMainThreadToUpdateAction  
  {
    /// <summary>
    /// Execute calls this only with the non-null path from GetPath.
    /// </summary>
    protected abstract void PathAction([NotNull] FileSystemPath path);

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return GetPath(context) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var path = GetPath(context);
      if (path != null)
        PathAction(path);
    }

    [CanBeNull]
    private FileSystemPath GetPath(IDataContext context)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return null;
      var processExplorer = context.TryGetComponent<ProcessExplorer>();
      if (processExplorer == null)
        return null;

      var paths = processExplorer.GetFilePaths(context.GetData(ProcessExplorerPanel.ProcessTreeSelectedItems));
      // Zero paths and several paths both give null, so a multi-item selection disables every path
      // action.
      if (paths.Count != 1)
        return null;

      var path = paths[0];
      return path;
    }
  }
}
