// Stand-in for the platform's keeper of the markup of each document: one markup per document, made when first asked for.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JetBrains.Application;
using JetBrains.DocumentModel;

namespace JetBrains.TextControl.DocumentMarkup
{
  [ShellComponent]
  public class DocumentMarkupManager : IDocumentMarkupManager
  {
    private readonly ConditionalWeakTable<IDocument, DocumentMarkup> myMarkups = new ConditionalWeakTable<IDocument, DocumentMarkup>();

    public IDocumentMarkup GetMarkupModel(IDocument document) => myMarkups.GetValue(document, d => new DocumentMarkup(d));

    private class DocumentMarkup : IDocumentMarkup
    {
      /// <summary>
      /// Nothing fills this list here, so every markup stays empty; the platform's markup holds the
      /// highlighters added to it.
      /// </summary>
      private readonly List<IHighlighter> myHighlighters = new List<IHighlighter>();

      public DocumentMarkup(IDocument document) { Document = document; }

      public IDocument Document { get; }

      public IEnumerable<IHighlighter> GetHighlightersEnumerable() => myHighlighters.ToArray();

      public event Action<DocumentMarkupModifiedEventArgs> Changed = delegate { };
    }
  }
}
