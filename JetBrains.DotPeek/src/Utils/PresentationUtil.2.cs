/*
 * Formats a byte count as a readable size string through the Windows shell helper.
 */
using JetBrains.Interop.WinApi;

namespace JetBrains.DotPeek.Utils
{
  public static class PresentationUtil
  {
    public static string FormatSize(long size)
    {
      return ShlwapiDll.Helpers.StrFormatByteSize(size);
    }
  }
}
