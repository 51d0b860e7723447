// Stand-in for the platform's file-system rules.
using System.Linq;

namespace JetBrains.Util
{
  public static class FileSystemDefinition
  {
    /// <summary>The characters that a Windows path can't hold: the control characters, quote, angle brackets and bar.</summary>
    public static readonly char[] InvalidPathChars = Enumerable.Range(0, 32).Select(c => (char) c).Concat(new[] { '"', '<', '>', '|' }).ToArray();
  }
}
