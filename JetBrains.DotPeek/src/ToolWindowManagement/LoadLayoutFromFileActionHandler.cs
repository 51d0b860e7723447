/*
 * Lets the user pick a .dlo file and hands its path to the solution's ILayoutSerializer to load.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  [ActionHandler]
  public class LoadLayoutFromFileActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null)
        return;

      var layoutSerializer = solution.TryGetComponent<ILayoutSerializer>();
      // Checked before the dialog is shown, so the user is never asked for a file that could not
      // be loaded.
      if (layoutSerializer == null)
        return;

      var dlgOpenFile = new System.Windows.Forms.OpenFileDialog
        {
          Filter = "DotPeek Layout (*.dlo)|*.dlo"
        };
      // Cancelling the dialog ends the action before the serializer is used.
      if (dlgOpenFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;

      // Whatever TryParse returns is passed on; DotPeekLayoutSerializer ignores a null or empty
      // path.
      var file = FileSystemPath.TryParse(dlgOpenFile.FileName);
      layoutSerializer.LoadLayoutFromFile(file);
    }
  }
}
