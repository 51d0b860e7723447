/*
 * Lists plain file facts as property/value rows: the name, the size, the creation, modification
 * and access times converted from UTC to local time, the full path and a SHA1 hash of the file.
 * Its sort key of 1000 is the highest among these pages.
 */
using System.Windows;
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.DotPeek.Utils;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(GeneralId, 1000, "File info")]
  public class GeneralAssemblyPropertyPage : PropertyGridAssemblyPropertyPageBase
  {
    public const string GeneralId = "General";

    protected override DependencyObject[] GetData(Lifetime lifetime, JetBrains.Util.FileSystemPath peFileLocation)
    {
      var fileInfo = peFileLocation.Info;
      // The size row shows the raw byte count next to FormatSize's text. The times are passed as
      // DateTime values, so the cell binding formats them. The hash reads the whole file into
      // memory, so its cost grows with file size.
      var data = new DependencyObject[]
      {
        new ProperyValueData("File Name", peFileLocation.Name),
        new ProperyValueData("File Size", string.Format("{0} bytes ({1})", fileInfo.Length, fileInfo.Length.FormatSize())),
        new ProperyValueData("Created", fileInfo.CreationTimeUtc.ToLocalTime()),
        new ProperyValueData("Modified", fileInfo.ModificationTimeUtc.ToLocalTime()),
        new ProperyValueData("Accessed", fileInfo.AccessTimeUtc.ToLocalTime()),
        new ProperyValueData("Path", peFileLocation.FullPath),
        new ProperyValueData("SHA1", EncryptionUtil.SHA1(peFileLocation.ReadAllBytes())),
      };
        
      return data;
    }
  }
}
