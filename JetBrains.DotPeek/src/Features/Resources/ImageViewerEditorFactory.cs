using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.Standalone.Ide.Editors;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

namespace JetBrains.UI.Standalone.Editors
{
  /// <summary>
  /// The editor of image files: a resource with one of these extensions opens in the image viewer.
  /// </summary>
  [SolutionComponent]
  public class ImageViewerEditorFactory : IEditorFactory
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

    /// <summary>
    /// The image of a file of a supported format, at its own size in a scroll viewer; none for any other file.
    /// </summary>
    public EitherControl CreateEditor(Lifetime lifetime, IProjectFile projectFile, WindowFrame windowFrame)
    {
      return ourExtensions.Contains(projectFile.Location.ExtensionNoDot) ? CreateViewer(projectFile.Location) : null;
    }

    // WPF is touched only here, so that the factory is made where WPF is missing. The picture is read whole, so the file stays free.
    private static EitherControl CreateViewer(FileSystemPath file)
    {
      var image = new System.Windows.Media.Imaging.BitmapImage();
      image.BeginInit();
      image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
      image.UriSource = new Uri(file.FullPath);
      image.EndInit();
      return new System.Windows.Controls.ScrollViewer
      {
        HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto,
        Content = new System.Windows.Controls.Image { Source = image, Stretch = System.Windows.Media.Stretch.None }
      };
    }
  }
}
