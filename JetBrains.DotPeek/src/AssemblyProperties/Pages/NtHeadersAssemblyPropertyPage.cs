/*
 * Shows the NT headers of a valid PE file at sort key 2. The file header and optional header pages
 * use this page's ID as their ParentId. Files that aren't valid PE give an empty page.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(NtHeadersId, 2, "NT headers")]
  public class NtHeadersAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string NtHeadersId = "NtHeaders";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateNtHeaders();
    }
  }
}
