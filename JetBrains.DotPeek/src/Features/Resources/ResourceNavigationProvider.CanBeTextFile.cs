using System;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  public partial class ResourceNavigationProvider
  {
    private const int TextProbeLength = 8192;

    /// <summary>
    /// A file opens in the editor as text when it starts with a Unicode byte-order mark, or when
    /// its first bytes hold no NUL byte (which text in a one-byte encoding or UTF-8 never holds).
    /// </summary>
    private static bool CanBeTextFile(FileSystemPath path)
    {
      var buffer = new byte[TextProbeLength];
      int length;
      using (var stream = path.OpenFileForReading())
        length = stream.Read(buffer, 0, buffer.Length);

      if (length >= 2 && (buffer[0] == 0xFF && buffer[1] == 0xFE || buffer[0] == 0xFE && buffer[1] == 0xFF))
        return true;
      return Array.IndexOf(buffer, (byte) 0, 0, length) < 0;
    }
  }
}
