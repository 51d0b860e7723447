/*
 * Shows the CLI (Cor20) header of a valid PE file as the page with sort key 6. For a file that
 * isn't valid PE, the base fallback returns null and the page is empty.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(CliHeaderId, 6, "CLI (Cor20) header")]
  public class CliHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string CliHeaderId = "CliHeader";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateCliHeader();
    }
  }
}
