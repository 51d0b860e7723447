// Stand-in for the platform's helpers over shlwapi.dll: the byte size as Windows writes it (KB, MB, GB, with three digits), computed here.
using System.Globalization;

namespace JetBrains.Interop.WinApi.ShlwapiDll
{
  public static class Helpers
  {
    public static string StrFormatByteSize(long size)
    {
      if (size < 1024) return size + " bytes";
      string[] units = { "KB", "MB", "GB", "TB", "PB" };
      double value = size;
      var unit = -1;
      do { value /= 1024; unit++; } while (value >= 1000 && unit < units.Length - 1);
      var digits = value >= 100 ? 0 : value >= 10 ? 1 : 2;
      var text = (System.Math.Floor(value * System.Math.Pow(10, digits)) / System.Math.Pow(10, digits)).ToString("F" + digits, CultureInfo.CurrentCulture);
      return text + " " + units[unit];
    }
  }
}
