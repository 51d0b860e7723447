// Stand-in for the platform's range of a document.
using JetBrains.Util;

namespace JetBrains.DocumentModel
{
  public struct DocumentRange
  {
    /// <summary>The offsets of the range in its document.</summary>
    public TextRange TextRange { get; }
  }
}
