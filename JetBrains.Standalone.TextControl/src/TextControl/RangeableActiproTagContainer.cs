/*
 * Supplies Actipro tag ranges for a requested snapshot range, built from the document's
 * highlighters. GetBySnapshotRange takes the shell read lock in one of two ways. It runs the work
 * directly when already inside the reentrancy guard's execution on the guard's dispatcher thread,
 * and through ReentrancyGuard.Execute otherwise, collecting the results while the lock is held.
 * GetBySnapshotRangeUngarded converts the snapshot range to a document range and looks up each
 * highlighter in it in the shared map. The converter then turns each mapped grouping item into a
 * tag range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DocumentModel;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl
{
  internal class RangeableActiproTagContainer<TTag> : IRangeableActiproTagContainer<TTag>
    where TTag : ITag
  {
    /// <summary>
    /// Every highlighter the container returns must have an entry here, or the lookup throws.
    /// </summary>
    private readonly IDictionary<IHighlighter, IActiProGroupingItem> myTagRangeMap;
    private readonly Func<IActiProGroupingItem, TagSnapshotRange<TTag>> myConverter;
    private readonly IRangeableContainer<IHighlighter> myHighlighterContainer;
    private readonly IShellLocks myLocks;
    private readonly IDocument myDocument;

    public RangeableActiproTagContainer([NotNull] IShellLocks locks, [NotNull] IDocument document,
      [NotNull] IRangeableContainer<IHighlighter> highlighterContainer, [NotNull] IDictionary<IHighlighter, IActiProGroupingItem> tagRangeMap,
      [NotNull] Func<IActiProGroupingItem, TagSnapshotRange<TTag>> converter)
    {
      if (locks == null) { throw new ArgumentNullException("locks"); }
      if (document == null) { throw new ArgumentNullException("document"); }
      if (highlighterContainer == null) { throw new ArgumentNullException("highlighterContainer"); }
      if (tagRangeMap == null) { throw new ArgumentNullException("tagRangeMap"); }
      if (converter == null) { throw new ArgumentNullException("converter"); }

      myLocks = locks;
      myDocument = document;
      myHighlighterContainer = highlighterContainer;
      myTagRangeMap = tagRangeMap;
      myConverter = converter;
    }

    public IEnumerable<TagSnapshotRange<TTag>> GetBySnapshotRange(ActiproSoftware.Text.TextSnapshotRange requestedSnapshotRange)
    {
      // Stays the empty array when the work throws, because exceptions are logged rather than
      // passed on to the editor.
      TagSnapshotRange<TTag>[] ranges = EmptyArray<TagSnapshotRange<TTag>>.Instance;
      try
      {
        // Inside an executing guard on the guard's own thread, the work runs directly instead of
        // going through Execute again.
        if (myLocks.ReentrancyGuard.Dispatcher.CheckAccess() && myLocks.ReentrancyGuard.IsExecuting)
        {
          using (myLocks.UsingReadLock())
          {
            // ToArray runs the lazy iterator while the read lock is held; returning the iterator
            // itself would read highlighters after the lock is released.
            return GetBySnapshotRangeUngarded(requestedSnapshotRange).ToArray();
          }
        }
          
        myLocks.ReentrancyGuard.Execute("RangeableTagContainer", () =>
        {
          using (myLocks.UsingReadLock())
          {
            ranges = GetBySnapshotRangeUngarded(requestedSnapshotRange).ToArray();
          }
        });
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }

      return ranges;
    }


    private IEnumerable<TagSnapshotRange<TTag>> GetBySnapshotRangeUngarded(ActiproSoftware.Text.TextSnapshotRange requestedSnapshotRange)
    {
      JetBrains.Util.TextRange range = requestedSnapshotRange.ToDocumentTextRange(myDocument);
      IEnumerable<IHighlighter> ranges = myHighlighterContainer.GetAllInRange(range);

      foreach (IHighlighter highlighter in ranges)
      {
        if (!myTagRangeMap.ContainsKey(highlighter))
        {
          // This exception surfaces during ToArray inside the try, so GetBySnapshotRange logs it
          // and returns an empty result.
          throw new ApplicationException("Highlighter mapping error");
        }
        TagSnapshotRange<TTag> taggedRange = myConverter(myTagRangeMap[highlighter]);

        // The converter may return null to leave a highlighter out of the result.
        if (taggedRange != null)
          yield return taggedRange;
      }
    }
  }
}
