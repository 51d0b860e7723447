/*
 * Shows the metadata header as the last root page, with key 7.0. It reads from valid PE files,
 * from CLI images, and also from raw streams that begin directly with a metadata header.
 */
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Presenters;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(MetadataHeaderId, 7.0, "Metadata header")]
	public class MetadataHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
	{
		public const string MetadataHeaderId = "MetadataHeader";

		protected override BinaryStruct GetBinaryStruct(PEFile peFile)
		{
			return HeadersStructure.CreateMetadataHeader((CliImage)peFile);
		}

		protected override BinaryStruct GetBinaryStruct(CliImage cliImage)
		{
			return HeadersStructure.CreateMetadataHeader(cliImage);
		}

		protected override BinaryStruct GetBinaryStruct(IAssemblyLocation location)
		{
			return location.ReadStream(stream =>
			{
				var reader = new StreamBinaryReader(stream);
				var position = reader.Position;
				// More than four bytes must remain before the four-byte magic is peeked. The
				// position is then restored so that MetadataHeader parses from the same start,
				// with header offset 0. A shorter stream or any other value yields null, which
				// leaves the page empty.
				if (reader.Length - position > 4)
				{
					var metadataMagic = reader.ReadUInt32();
					reader.Position = position;

					if (metadataMagic == 0x424A5342u)
					{
						return HeadersStructure.CreateMetadataHeader(new MetadataHeader(reader), 0);
					}
				}
				return null;
			});
		}
	}
}
