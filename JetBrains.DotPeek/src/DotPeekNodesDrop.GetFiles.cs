using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek
{
  public partial class DotPeekNodesDrop
  {
    /// <summary>
    /// The files and folders that the drag carries, or null when it carries none, so the drop is refused.
    /// </summary>
    [CanBeNull]
    private static IList<FileSystemPath> GetFiles(DragEventArgs args)
    {
      var names = args.Data.GetData(DataFormats.FileDrop) as string[];
      if (names == null || names.Length == 0)
        return null;
      return names.Select(FileSystemPath.TryParse).Where(path => !path.IsEmpty).ToList();
    }
  }
}
