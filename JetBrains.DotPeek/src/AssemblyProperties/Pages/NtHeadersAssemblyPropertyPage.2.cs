/*
 * Shows the NT headers of a valid PE file as the second root page, with key 2. The file header and
 * optional header pages are nested under it.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(NtHeadersId, 2, "NT headers")]
	public class NtHeadersAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string NtHeadersId = "NtHeaders";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateNtHeaders(peFile);
		}
	}
}
