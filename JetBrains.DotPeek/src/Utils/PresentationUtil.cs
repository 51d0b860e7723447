/*
 * Formats a byte count as a readable size string through the Windows shell helper
 * StrFormatByteSize.
 */
#region

using ShlwapiDll = JetBrains.Interop.WinApi.ShlwapiDll;

#endregion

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
