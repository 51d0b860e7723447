// Stand-in for the platform's container of items with ranges in a document.
using System;
using System.Collections.Generic;
using JetBrains.DocumentModel;
using JetBrains.Util;

namespace JetBrains.TextControl.Data
{
  public interface IRangeableContainer<T> where T : IRangeable
  {
    void Add(T item);

    bool Remove(T item);

    bool Contains(T item);

    /// <summary>The items whose range holds the given range.</summary>
    IEnumerable<T> GetAllOverRange(TextRange range);

    /// <summary>The items whose range meets the given range.</summary>
    IEnumerable<T> GetAllInRange(TextRange range);

    /// <summary>Told before a change of the document's text.</summary>
    void BeforeDocumentChange(DocumentChange change);

    /// <summary>Told after a change of the document's text: the items whose range the change replaced are removed.</summary>
    void OnDocumentChange(DocumentChange change);

    /// <summary>An item removed by a change of the document's text.</summary>
    event Action<T> RemovedOnDocumentChange;
  }
}
