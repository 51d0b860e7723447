// Stand-in for the platform's presentation of the fields of binary structures.
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.ExternalSources.MetadataContent;

namespace JetBrains.ReSharper.ExternalSources.MetadataTree.Presenters
{
  public static class PresentationUtil
  {
    /// <summary>Numbers in hex, as wide as their type; byte arrays as hex bytes; text as it is.</summary>
    [NotNull]
    public static object GetBinaryStructRowValuePresentation([NotNull] BinaryStructRow row)
    {
      switch (row.Value)
      {
        case byte b: return "0x" + b.ToString("X2");
        case ushort w: return "0x" + w.ToString("X4");
        case uint d: return "0x" + d.ToString("X8");
        case ulong q: return "0x" + q.ToString("X16");
        case byte[] bytes: return string.Join(" ", bytes.Select(x => x.ToString("X2")));
        default: return row.Value;
      }
    }

    [CanBeNull]
    public static string TryPresentDescription([NotNull] BinaryStructRow row) => row.Description;
  }
}
