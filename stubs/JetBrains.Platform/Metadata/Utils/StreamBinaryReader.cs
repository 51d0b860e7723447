// Stand-in for the platform's binary reader over a stream.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils
{
  public class StreamBinaryReader
  {
    private readonly BinaryReader myReader;

    public StreamBinaryReader([NotNull] Stream stream) { myReader = new BinaryReader(stream); }

    public long Position
    {
      get { return myReader.BaseStream.Position; }
      set { myReader.BaseStream.Position = value; }
    }

    public long Length => myReader.BaseStream.Length;

    public uint ReadUInt32() => myReader.ReadUInt32();

    /// <summary>The bytes from the position to the end.</summary>
    [NotNull]
    public byte[] ReadToEnd() => myReader.ReadBytes((int) (Length - Position));
  }
}
