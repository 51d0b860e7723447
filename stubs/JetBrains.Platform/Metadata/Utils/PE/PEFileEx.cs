// Stand-in for the platform's reading of a CLI image: a PE file when System.Reflection.Metadata reads PE headers from it, else bare bytes.
using System;
using System.IO;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE
{
  public static class PEFileEx
  {
    [NotNull]
    public static CliImage ReadCliImage([NotNull] StreamBinaryReader reader)
    {
      var bytes = reader.ReadToEnd();
      try
      {
        return new PEFile(bytes, new PEHeaders(new MemoryStream(bytes)));
      }
      catch (BadImageFormatException)
      {
        return new CliImage(bytes);
      }
    }
  }
}
