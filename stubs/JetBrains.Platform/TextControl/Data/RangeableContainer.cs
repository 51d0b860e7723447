// Stand-in for the platform's rangeable container over a document.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Threading;
using JetBrains.DocumentModel;
using JetBrains.Util;

namespace JetBrains.TextControl.Data
{
  public class RangeableContainer<T, TSet> : IRangeableContainer<T> where T : IRangeable where TSet : ICollection<T>
  {
    private readonly TSet mySet;

    public RangeableContainer(IDocument document, IShellLocks locks, Func<TSet> factory)
    {
      mySet = factory();
    }

    public void Add(T item) => mySet.Add(item);

    public bool Remove(T item) => mySet.Remove(item);

    public bool Contains(T item) => mySet.Contains(item);

    public void BeforeDocumentChange(DocumentChange change) { }

    /// <summary>An item is removed when the change replaced text inside its range; the item keeps its own range.</summary>
    public void OnDocumentChange(DocumentChange change)
    {
      var changed = change.OldRange;
      var removed = mySet.Where(item => changed.Length > 0 && item.Range.StartOffset < changed.EndOffset && item.Range.EndOffset > changed.StartOffset).ToList();
      foreach (var item in removed)
      {
        mySet.Remove(item);
        RemovedOnDocumentChange(item);
      }
    }

    public event Action<T> RemovedOnDocumentChange = delegate { };

    public IEnumerable<T> GetAllOverRange(TextRange range) =>
      mySet.Where(item => item.Range.StartOffset <= range.StartOffset && item.Range.EndOffset >= range.EndOffset).ToList();

    public IEnumerable<T> GetAllInRange(TextRange range) =>
      mySet.Where(item => item.Range.StartOffset <= range.EndOffset && item.Range.EndOffset >= range.StartOffset).ToList();
  }
}
