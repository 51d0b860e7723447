/*
 * Shows the data directories table under the optional header page, with key 5.0. Only valid PE
 * files produce rows, and other inputs leave the page empty.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(DataDirectoriesId, 5.0, "Data directories", ParentId = OptionalHeaderAssemblyPropertyPage.OptionalHeaderId)]
	public class DataDirectoriesAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string DataDirectoriesId = "DataDirectories";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateDataDirectories(peFile);
		}
	}
}
