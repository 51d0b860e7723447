// Stand-in for the platform's screenshot helper: a picture of all screens saved as PNG.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.UI.Feedback.AttachmentProviders
{
  public static class ScreenshotHelper
  {
    public static void CaptureScreenshotAllScreens([NotNull] FileSystemPath file)
    {
      var area = SystemInformation.VirtualScreen;
      using (var bitmap = new Bitmap(area.Width, area.Height))
      {
        using (var graphics = Graphics.FromImage(bitmap))
          graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
        bitmap.Save(file.FullPath, ImageFormat.Png);
      }
    }
  }
}
