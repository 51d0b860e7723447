// Stand-in for the platform's view of a popup menu.
using System.Drawing;
using JetBrains.UI.Utils;

namespace JetBrains.UI.SrcView.Controls.JetPopupMenu.Impl
{
  public static class JetPopupMenuView
  {
    /// <summary>Where the caption stands in the menu's window, in pixels of that resolution: the stand-in's menu has no frame
    /// or shadow, so at its top-left corner.</summary>
    public static Point GetCaptionLocation(DpiResolution dpi) => Point.Empty;
  }
}
