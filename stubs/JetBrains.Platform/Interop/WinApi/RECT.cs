// Stand-in for the platform's Win32 rectangle.
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential)]
  public struct RECT
  {
    public int left;
    public int top;
    public int right;
    public int bottom;

    public static explicit operator RECT(System.Windows.Rect rect)
      => new RECT { left = (int) rect.Left, top = (int) rect.Top, right = (int) rect.Right, bottom = (int) rect.Bottom };
  }
}
