// Stand-in for the platform's memory stream kept in chunks: here a memory stream over the bytes it is made from.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Util.dataStructures
{
  public class ChunkedMemoryStream : MemoryStream
  {
    public ChunkedMemoryStream([NotNull] Stream source)
    {
      source.CopyTo(this);
      Position = 0;
    }

    private ChunkedMemoryStream([NotNull] byte[] buffer) : base(buffer, false) { }

    /// <summary>A read-only stream over the caller's bytes, which the caller leaves unchanged.</summary>
    [NotNull] public static ChunkedMemoryStream CreateOnUserBuffersGuaranteedImmutable([NotNull] byte[] buffer) => new ChunkedMemoryStream(buffer);
  }
}
