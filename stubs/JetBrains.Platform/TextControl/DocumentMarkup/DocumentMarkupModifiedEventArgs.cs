// Stand-in for the platform's news of highlighters added, removed and modified in a document's markup.
using System.Collections.Generic;

namespace JetBrains.TextControl.DocumentMarkup
{
  public class DocumentMarkupModifiedEventArgs
  {
    public DocumentMarkupModifiedEventArgs(IList<IHighlighter> added, IList<IHighlighter> removed, IList<IHighlighter> modified)
    {
      Added = added;
      Removed = removed;
      Modified = modified;
    }

    public IList<IHighlighter> Added { get; }
    public IList<IHighlighter> Removed { get; }
    public IList<IHighlighter> Modified { get; }
  }
}
