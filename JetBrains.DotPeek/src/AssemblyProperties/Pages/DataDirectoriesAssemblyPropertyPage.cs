/*
 * Lists the data directories of a valid PE file. ParentId places it under the optional header
 * page, with sort key 5. Files that aren't valid PE give an empty page because the path fallback
 * is not overridden.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(DataDirectoriesId, 5, "Data directories", ParentId = OptionalHeaderAssemblyPropertyPage.OptionalHeaderId)]
  public class DataDirectoriesAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string DataDirectoriesId = "DataDirectories";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateDataDirectories();
    }
  }
}
