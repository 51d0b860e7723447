/*
 * Shows the DOS header of a valid PE file as the first root page, with key 1.0. Other inputs give
 * an empty page.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(DosHeaderId, 1.0, "DOS header")]
	public class DosHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string DosHeaderId = "DosHeader";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateDosHeader(peFile.DOSheader);
		}
	}
}
