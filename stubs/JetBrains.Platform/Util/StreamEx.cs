// Stand-in for the platform's stream helpers.
using System;
using System.IO;
using System.Xml;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class StreamEx
  {
    /// <summary>Reads the stream as XML; external entities are not resolved.</summary>
    public static void ReadXml([NotNull] this Stream stream, [NotNull] Action<XmlReader> read)
    {
      using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
        read(reader);
    }
  }
}
