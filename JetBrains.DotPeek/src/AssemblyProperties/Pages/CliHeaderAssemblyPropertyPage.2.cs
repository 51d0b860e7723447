/*
 * Shows the CLI header as a root page with sorting key 6.0. It reads from a valid PE file, cast to
 * CliImage, and from a valid CLI image that is not a valid PE file.
 */
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(CliHeaderId, 6.0, "CLI (Cor20) header")]
	public class CliHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string CliHeaderId = "CliHeader";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateCliHeader((CliImage)peFile);
		}

		protected override BinaryStruct GetBinaryStruct(CliImage cliImage)
		{
			return HeadersStructure.CreateCliHeader(cliImage);
		}
	}
}
