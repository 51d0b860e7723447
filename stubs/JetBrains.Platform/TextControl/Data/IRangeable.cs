// Stand-in for the platform's item with a range in a document, as the rangeable containers hold them.
using JetBrains.Util;

namespace JetBrains.TextControl.Data
{
  public interface IRangeable
  {
    TextRange Range { get; }
  }
}
