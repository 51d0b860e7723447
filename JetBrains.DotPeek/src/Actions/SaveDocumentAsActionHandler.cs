/*
 * Copies the file behind the active document to a path the user picks in a save dialog. The dialog
 * starts in the directory last saved to during this run, or in the source file's directory the
 * first time, and suggests the source file's name. Cancelling, an empty path or choosing the
 * source file itself does nothing, and copy failures are shown in an error box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  [Action("Save As...")]
  public class SaveDocumentAsActionHandler : IExecutableAction, INeedMainThreadToUpdateAction
  {
    /// <summary>
    /// Static, so it is shared by every instance for the life of the process; while it is empty,
    /// the dialog opens in the source directory.
    /// </summary>
    private static FileSystemPath ourLastSaveAsPath = FileSystemPath.Empty;

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var sourcePath = DocumentWindowUtil.TryGetDocumentFile(context);
      var visible = sourcePath != null;
      presentation.Visible = visible;

      return visible;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var sourcePath = DocumentWindowUtil.TryGetDocumentFile(context);
      if (sourcePath == null)
        return;

      var initialDirectory = !ourLastSaveAsPath.IsEmpty ? ourLastSaveAsPath : sourcePath.Directory;
      var saveFileDialog = new SaveFileDialog
        {
          OverwritePrompt = true,
          FileName = sourcePath.Name,
          Filter = "All files (*.*)|*.*",
          InitialDirectory = initialDirectory.FullPath,
          RestoreDirectory = true
        };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;

      var destinationPath = FileSystemPath.TryParse(saveFileDialog.FileName, FileSystemPathInternStrategy.NO);
      // Copying a file onto itself is skipped.
      if (destinationPath.IsEmpty || destinationPath.Equals(sourcePath))
        return;

      // Stored before the copy, so a failed copy still changes where the next dialog starts.
      ourLastSaveAsPath = destinationPath.Directory;

      try
      {
        // Overwrite is allowed because the dialog's OverwritePrompt has already asked the user to
        // confirm replacing the file.
        sourcePath.CopyFile(destinationPath, true);
      }
      catch (IOException)
      {
        JetBrains.Util.MessageBox.ShowError(string.Format("File {0} can not be saved!", destinationPath.FullPath), "");
      }
      catch (UnauthorizedAccessException)
      {
        JetBrains.Util.MessageBox.ShowError(string.Format("Access to {0} is denied!", destinationPath.FullPath), "");
      }
    }
  }
}
