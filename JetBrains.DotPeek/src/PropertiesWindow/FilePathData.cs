/*
 * Read-only file details for a property grid, filled once from a FileSystemPath.
 */
using System.ComponentModel;
using System.IO;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow
{
  public class FilePathData
  {
    [Category("File Properties"), ReadOnly(true)]
    public string FullPath { get; set; }

    [Category("File Properties"), ReadOnly(true)]
    public string Attributes { get; set; }

    [Category("File Properties"), ReadOnly(true)]
    public string ModificationTime { get; set; }

    public FilePathData(FileSystemPath path)
    {
      FullPath = path.FullPath;
      // The modification time is in UTC, formatted with the "F" full date and long time pattern.
      ModificationTime = path.FileModificationTimeUtc.ToString("F");

      // When no file info is available, the attributes read as Normal.
      var attributes = path.Info != null ? path.Info.Attributes : FileAttributes.Normal;
      Attributes = attributes.ToString();
    }
  }
}
