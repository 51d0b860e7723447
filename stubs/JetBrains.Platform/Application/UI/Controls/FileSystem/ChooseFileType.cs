// Stand-in for the platform's file-type choice of the common file dialogs.
namespace JetBrains.Application.UI.Controls.FileSystem
{
  public enum ChooseFileType
  {
    AllFilesOnly,
  }
}
