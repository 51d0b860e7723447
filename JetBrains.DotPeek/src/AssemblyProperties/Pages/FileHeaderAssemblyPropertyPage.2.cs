/*
 * Shows the file header as the first child of the NT headers page, with key 3.0, before the
 * optional header. Only valid PE files yield rows.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(FileHeaderId, 3.0, "File (COFF) header", ParentId = NtHeadersAssemblyPropertyPage.NtHeadersId)]
	public class FileHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string FileHeaderId = "FileHeader";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateFileHeader(peFile);
		}
	}
}
