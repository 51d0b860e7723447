/*
 * Navigation point that opens a file on disk through the Windows "Open with" dialog and reports
 * success as soon as the dialog is started. It shows a placeholder icon, with the path's string
 * form as both the main and the secondary text.
 */
using System.Drawing;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.UI;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  public class WindowsShellNavigationPoint : INavigationPoint
  {
    private readonly FileSystemPath myLocation;

    public WindowsShellNavigationPoint(FileSystemPath location)
    {
      myLocation = location;
    }

    public bool Navigate(NavigationOptions options)
    {
      ResourceNavigationUtil.OpenFileExternally(myLocation);
      return true;
    }

    public Image GetPresentationImage()
    {
      return ImageLoader.Placeholder;
    }

    public RichText GetPresentationText()
    {
      return new RichText(myLocation.ToString());
    }

    public RichText GetSecondaryPresentationText()
    {
      return new RichText(myLocation.ToString());
    }
  }
}
