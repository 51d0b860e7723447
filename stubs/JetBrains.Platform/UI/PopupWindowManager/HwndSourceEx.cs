// Stand-in for the platform's helpers of WPF elements on screen.
using System.Windows;

namespace JetBrains.UI.PopupWindowManager
{
  public static class HwndSourceEx
  {
    public static Rect GetElementBoundsInScreenPixels(this UIElement element)
      => new Rect(element.PointToScreen(new Point()), element.RenderSize);
  }
}
