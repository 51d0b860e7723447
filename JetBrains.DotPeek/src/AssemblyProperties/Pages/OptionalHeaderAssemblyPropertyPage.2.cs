/*
 * Shows the optional header of a valid PE file under the NT headers page, after the file header,
 * with key 4. The data directories page is nested below it.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(OptionalHeaderId, 4, "Optional header", ParentId = NtHeadersAssemblyPropertyPage.NtHeadersId)]
	public class OptionalHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string OptionalHeaderId = "OptionalHeader";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateOptionalHeader(peFile);
		}
	}
}
