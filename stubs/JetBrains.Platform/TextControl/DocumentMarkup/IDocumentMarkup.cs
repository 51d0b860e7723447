// Stand-in for the platform's markup of one document: its highlighters and the news of their changes.
using System;
using System.Collections.Generic;
using JetBrains.DocumentModel;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IDocumentMarkup
  {
    IDocument Document { get; }

    IEnumerable<IHighlighter> GetHighlightersEnumerable();

    event Action<DocumentMarkupModifiedEventArgs> Changed;
  }
}
