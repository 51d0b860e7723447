/*
 * Shows the optional header of a valid PE file at sort key 4, under the NT headers page. Its own
 * ID is the parent of the data directories page. Files that aren't valid PE give an empty page.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(OptionalHeaderId, 4, "Optional header", ParentId = NtHeadersAssemblyPropertyPage.NtHeadersId)]
  public class OptionalHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string OptionalHeaderId = "OptionalHeader";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateOptionalHeader();
    }
  }
}
