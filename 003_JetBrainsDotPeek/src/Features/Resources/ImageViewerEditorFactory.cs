using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.UI.Standalone.Editors
{
  /// <summary>
  /// The editor of image files: a resource with one of these extensions opens in the image viewer.
  /// </summary>
  public class ImageViewerEditorFactory
  {
    private static readonly HashSet<string> ourExtensions =
      new HashSet<string>(new[] { "bmp", "gif", "ico", "jpeg", "jpg", "png", "tif", "tiff" }, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The image formats the viewer reads, without the leading dot; looked up ignoring case.
    /// </summary>
    [NotNull]
    public static ICollection<string> GetSupportedExtensionsNoDot()
    {
      return ourExtensions;
    }
  }
}
