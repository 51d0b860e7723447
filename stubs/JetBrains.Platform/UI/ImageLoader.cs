// Stand-in for the platform's image loader; the images are blank placeholders.
using System;
using System.Drawing;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.UI
{
  public static class ImageLoader
  {
    private static readonly Lazy<Image> ourBlank = new Lazy<Image>(() => new Bitmap(16, 16));

    /// <summary>A blank 16x16 image stands for every named image.</summary>
    [NotNull] public static Image Placeholder => ourBlank.Value;

    [NotNull] public static Image GetImage([NotNull] string name, [CanBeNull] Assembly assembly) => ourBlank.Value;
  }
}
