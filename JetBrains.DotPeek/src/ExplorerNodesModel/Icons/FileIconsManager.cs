using System.Drawing;
using JetBrains.Application;
using JetBrains.UI;

namespace JetBrains.DotPeek.FileIcons
{
  /// <summary>
  /// The image of a file by its extension, as resources are shown in the Assembly Explorer; a blank placeholder here, as the image files are not in the checkout.
  /// </summary>
  [ShellComponent]
  public class FileIconsManager
  {
    public Image GetFileIcon(string extensionWithDot)
    {
      return ImageLoader.GetImage("File" + extensionWithDot, typeof(FileIconsManager).Assembly);
    }
  }
}
