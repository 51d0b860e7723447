// Stand-in for the platform's metadata token: a table id in the high byte and a row number below it.
namespace JetBrains.Metadata.Access
{
  public struct MetadataToken
  {
    public static readonly MetadataToken Nil = new MetadataToken(0);

    public MetadataToken(uint value) { Value = value; }

    public uint Value { get; }

    public static bool operator ==(MetadataToken a, MetadataToken b) => a.Value == b.Value;
    public static bool operator !=(MetadataToken a, MetadataToken b) => a.Value != b.Value;
    public override bool Equals(object obj) => obj is MetadataToken other && other.Value == Value;
    public override int GetHashCode() => (int) Value;
  }
}
