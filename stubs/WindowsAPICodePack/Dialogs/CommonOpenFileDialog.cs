// Stand-in for the Code Pack's open dialog: a folder picker hands on to the Windows Forms folder browser, a file
// picker to the Windows Forms open dialog.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
  public class CommonOpenFileDialog
  {
    public bool IsFolderPicker { get; set; }
    public bool EnsurePathExists { get; set; }
    public bool Multiselect { get; set; }
    public bool AllowNonFileSystemItems { get; set; }
    public string FileName { get; private set; }

    public CommonFileDialogResult ShowDialog()
    {
      if (IsFolderPicker)
      {
        using (var dialog = new FolderBrowserDialog())
        {
          if (dialog.ShowDialog() != DialogResult.OK || (EnsurePathExists && !Directory.Exists(dialog.SelectedPath)))
            return CommonFileDialogResult.Cancel;
          FileName = dialog.SelectedPath;
          return CommonFileDialogResult.Ok;
        }
      }

      using (var dialog = new OpenFileDialog { Multiselect = Multiselect, CheckPathExists = EnsurePathExists })
      {
        if (dialog.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
        FileName = dialog.FileName;
        return CommonFileDialogResult.Ok;
      }
    }
  }
}
