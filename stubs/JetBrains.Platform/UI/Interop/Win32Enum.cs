// Stand-in for the platform's Win32 window-style constants.
namespace JetBrains.UI.Interop
{
  public static class Win32Enum
  {
    public enum Style : uint
    {
      WS_POPUP = 0x80000000,
    }

    public enum ExStyle
    {
      WS_EX_TRANSPARENT = 0x00000020,
      WS_EX_TOOLWINDOW = 0x00000080,
      WS_EX_LAYERED = 0x00080000,
    }
  }
}
