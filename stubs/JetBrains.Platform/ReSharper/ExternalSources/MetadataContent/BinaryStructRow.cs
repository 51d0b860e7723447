// Stand-in for the platform's field of a binary structure: its name, type, file offset and value.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.ExternalSources.MetadataContent
{
  public class BinaryStructRow
  {
    public BinaryStructRow([NotNull] string name, [NotNull] string type, long offset, [NotNull] object value, [CanBeNull] string description)
    {
      Name = name;
      Type = type;
      Offset = offset;
      Value = value;
      Description = description;
    }

    [NotNull] public string Name { get; }
    [NotNull] public string Type { get; }
    public long Offset { get; }
    [NotNull] public object Value { get; }
    [CanBeNull] public string Description { get; }
  }
}
