// Stand-in for Actipro's window chrome: the themed frame that a window is given.
using System.Windows;

namespace ActiproSoftware.Windows.Themes
{
  public class WindowChrome
  {
    public static readonly DependencyProperty ChromeProperty = DependencyProperty.RegisterAttached("Chrome", typeof(WindowChrome), typeof(WindowChrome));

    public static void SetChrome(Window window, WindowChrome chrome) => window.SetValue(ChromeProperty, chrome);
  }
}
