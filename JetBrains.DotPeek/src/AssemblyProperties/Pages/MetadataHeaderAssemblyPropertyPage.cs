/*
 * Shows the metadata header. For a valid PE file it is read from the PE file; otherwise the file
 * is read as a bare metadata header if its first four bytes match a fixed signature.
 */
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  [AssemblyPropertyPage(MetadataHeaderId, 7, "Metadata header")]
  public class MetadataHeaderAssemblyPropertyPage : BinaryStructAssemblyPropertyPageBase
  {
    public const string MetadataHeaderId = "MetadataHeader";

    protected override BinaryStruct GetBinaryStruct(PEFile peFile)
    {
      return peFile.CreateMetadataHeader() ;
    }

    /// <summary>
    /// Fallback for files that PEFile rejects. It needs more than four bytes after the start
    /// position and peeks a 32-bit value. It then rewinds so MetadataHeader parses from the first
    /// byte. A file of exactly four bytes, or one with a different first value, gives null and an
    /// empty page.
    /// </summary>
    protected override BinaryStruct GetBinaryStruct(FileSystemPath file)
    {
      return (file.ReadStream(stream =>
      {
        var reader = new StreamBinaryReader(stream);
        var offset = reader.Position;
        if (reader.Length - offset > 4)
        {          
          uint header = reader.ReadUInt32();
          reader.Position = offset;
          if (header == 0x424A5342u)
          {                        
            return new MetadataHeader(reader).CreateMetadataHeader(0);
          }
        }

        return null;
      }));
    }
  }
}
