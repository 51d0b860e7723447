using System;
using System.IO;
using System.Text;

namespace JetBrains.DotPeekCommon.src
{
  /// <summary>
  /// The program's resources: the licence agreements, the icon and the splash logos. The checkout holds
  /// none of their files: an agreement reads as its resource name, as a missing string is answered with its
  /// key, and the images are blank placeholders.
  /// </summary>
  public static class DotPeekProductResources
  {
    public static Stream LicenseAgreement => GetText("LicenseAgreement");

    public static Stream ReleaseLicenseAgreement => GetText("ReleaseLicenseAgreement");

    public static byte[] ProductIcon
    {
      get
      {
        // An icon file of one image, that image being the blank PNG.
        var png = BlankPng;
        var icon = new byte[22 + png.Length];
        BitConverter.GetBytes((ushort) 1).CopyTo(icon, 2);
        BitConverter.GetBytes((ushort) 1).CopyTo(icon, 4);
        icon[6] = icon[7] = 1;
        BitConverter.GetBytes((ushort) 1).CopyTo(icon, 10);
        BitConverter.GetBytes((ushort) 32).CopyTo(icon, 12);
        BitConverter.GetBytes(png.Length).CopyTo(icon, 14);
        BitConverter.GetBytes(22).CopyTo(icon, 18);
        png.CopyTo(icon, 22);
        return icon;
      }
    }

    public static byte[] ProductLogo => BlankPng;

    public static byte[] ProductLogoHighDpi => BlankPng;

    /// <summary>A 1×1 transparent PNG.</summary>
    private static byte[] BlankPng => Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

    private static Stream GetText(string name)
    {
      return typeof(DotPeekProductResources).Assembly.GetManifestResourceStream(typeof(DotPeekProductResources).Namespace + "." + name)
             ?? new MemoryStream(Encoding.UTF8.GetBytes(name));
    }
  }
}
