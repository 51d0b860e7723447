/*
 * Shows the DOS header, which is reached through the PE file's DOS header object, at sort key 1.
 * Files that aren't valid PE give an empty page.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(DosHeaderId, 1, "DOS header")]
  public class DosHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string DosHeaderId = "DosHeader";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.DOSheader.CreateDosHeader();
    }
  }
}
