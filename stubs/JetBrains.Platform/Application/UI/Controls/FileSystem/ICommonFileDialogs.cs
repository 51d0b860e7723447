// Stand-in for the platform's common file dialogs.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Application.UI.Controls.FileSystem
{
  public interface ICommonFileDialogs
  {
    /// <summary>The chosen file, or an empty path when the user cancels.</summary>
    [NotNull] FileSystemPath BrowseForOpenFile([NotNull] string title, ChooseFileType fileType, [CanBeNull] FileSystemPath initialDirectory);
  }
}
