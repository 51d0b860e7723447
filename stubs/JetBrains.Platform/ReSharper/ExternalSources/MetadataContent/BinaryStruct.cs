// Stand-in for the platform's binary structure of a file: its fields, each read at its offset by its type (BYTE, WORD, DWORD, QWORD, BYTE[n], CHAR[n]).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.ExternalSources.MetadataContent
{
  public class BinaryStruct
  {
    public BinaryStruct([NotNull] BinaryStructRow[] rows) { Rows = rows; }

    [NotNull] public BinaryStructRow[] Rows { get; }

    /// <summary>Reads the fields one after another from the offset; a field is "name:type", or "name:type:description".</summary>
    [NotNull]
    public static BinaryStruct Read([NotNull] byte[] bytes, long offset, long offsetBase, [NotNull] params string[] fields)
    {
      var rows = new List<BinaryStructRow>();
      foreach (var field in fields)
      {
        var parts = field.Split(new[] { ':' }, 3);
        var type = parts[1];
        var size = SizeOf(type);
        if (offset + size > bytes.Length) break;
        rows.Add(new BinaryStructRow(parts[0], type, offset - offsetBase, ReadValue(bytes, (int) offset, type, size), parts.Length > 2 ? parts[2] : null));
        offset += size;
      }
      return new BinaryStruct(rows.ToArray());
    }

    private static int SizeOf(string type)
    {
      switch (type)
      {
        case "BYTE": return 1;
        case "WORD": return 2;
        case "DWORD": return 4;
        case "QWORD": return 8;
        default: return int.Parse(type.Substring(type.IndexOf('[') + 1).TrimEnd(']'));
      }
    }

    private static object ReadValue(byte[] bytes, int offset, string type, int size)
    {
      switch (type)
      {
        case "BYTE": return bytes[offset];
        case "WORD": return BitConverter.ToUInt16(bytes, offset);
        case "DWORD": return BitConverter.ToUInt32(bytes, offset);
        case "QWORD": return BitConverter.ToUInt64(bytes, offset);
      }
      if (type.StartsWith("CHAR")) return Encoding.UTF8.GetString(bytes, offset, size).TrimEnd('\0');
      return bytes.Skip(offset).Take(size).ToArray();
    }
  }
}
