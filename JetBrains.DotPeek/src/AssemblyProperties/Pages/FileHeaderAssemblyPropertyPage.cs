/*
 * Shows the file (COFF) header of a valid PE file at sort key 3, under the NT headers page. Files
 * that aren't valid PE give an empty page.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(FileHeaderId, 3, "File (COFF) header", ParentId = NtHeadersAssemblyPropertyPage.NtHeadersId)]
  public class FileHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string FileHeaderId = "FileHeader";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateFileHeader();
    }
  }
}
