// Stand-in for the platform's common file dialogs component: the Windows Forms open-file dialog.
using System.Windows.Forms;
using JetBrains.Util;

namespace JetBrains.Application.UI.Controls.FileSystem
{
  [ShellComponent]
  public class CommonFileDialogs : ICommonFileDialogs
  {
    public FileSystemPath BrowseForOpenFile(string title, ChooseFileType fileType, FileSystemPath initialDirectory)
    {
      using (var dialog = new OpenFileDialog { Title = title, InitialDirectory = initialDirectory?.FullPath ?? "" })
        return dialog.ShowDialog() == DialogResult.OK ? FileSystemPath.TryParse(dialog.FileName) : FileSystemPath.Empty;
    }
  }
}
