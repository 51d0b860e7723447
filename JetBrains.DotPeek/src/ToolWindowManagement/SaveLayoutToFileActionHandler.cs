/*
 * Asks the user for a target file through a save dialog and hands its path to the solution's
 * ILayoutSerializer to write the current layout.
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
  public class SaveLayoutToFileActionHandler : IActionHandler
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
      if (layoutSerializer == null)
        return;

      // OverwritePrompt asks before replacing an existing file, and DefaultExt adds .dlo when the
      // typed name has no extension, so the suggested name becomes DotPeekLayout.dlo.
      var dlgSaveFile = new System.Windows.Forms.SaveFileDialog
        {
          OverwritePrompt = true,
          FileName = "DotPeekLayout",
          DefaultExt = "dlo",
          Filter = "DotPeek Layout (*.dlo)|*.dlo"
        };
      if (dlgSaveFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;

      // A null or empty parse result makes DotPeekLayoutSerializer return without writing.
      var file = FileSystemPath.TryParse(dlgSaveFile.FileName);
      layoutSerializer.SaveLayoutToFile(file);
    }
  }
}
