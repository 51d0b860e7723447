using System.Collections.Generic;
using ActiproSoftware.Text;
using JetBrains.DocumentModel;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl
{
  using System;
  using System.Linq;

  using ActiproSoftware.Text.Tagging;

  using JetBrains.Annotations;
  using JetBrains.Application;

  /// <summary>
  /// Wrapper over <see cref="highlighterContainer"/>, converting each TagSnapshotRange
  /// to code tag snapshot ranges.
  /// </summary>
  /// <typeparam name="TTag">Type of view code tag.</typeparam>
  internal class RangeableActiproTagContainer<TTag> : IRangeableActiproTagContainer<TTag>
    where TTag : ITag
  {
    /// <summary>
    /// ActiproSoftware tags model.
    /// </summary>
    readonly IDictionary<IHighlighter, IActiProGroupingItem> myTagRangeMap;

    /// <summary>
    /// Tag conversion action.
    /// </summary>
    [NotNull]    
    readonly Func<IActiProGroupingItem, TagSnapshotRange<TTag>> myConverter;

    /// <summary>
    /// TagContainer.
    /// </summary>
    readonly IRangeableContainer<IHighlighter> myHighlighterContainer;

    /// <summary>
    /// Shell locks.
    /// </summary>
    readonly IShellLocks myLocks;

    /// <summary>
    /// Document.
    /// </summary>
    private readonly IDocument myDocument;


    /// <summary>
    /// Initializes a new instance of the <see cref="RangeableActiproTagContainer{TTag}"/> class.
    /// </summary>
    /// <param name="locks">Shell locks.</param>
    /// <param name="document">Document.</param>
    /// <param name="highlighterContainer">Container to wrap.</param>
    /// <param name="tagRangeMap">ActiproSoftware tags.</param>
    /// <param name="converter">Tag conversion action.</param>
    public RangeableActiproTagContainer(
      [NotNull] IShellLocks locks,
      [NotNull] IDocument document,
      [NotNull] IRangeableContainer<IHighlighter> highlighterContainer,
      [NotNull] IDictionary<IHighlighter, IActiProGroupingItem> tagRangeMap,
      [NotNull] Func<IActiProGroupingItem, TagSnapshotRange<TTag>> converter)
    {
      if (locks == null) throw new ArgumentNullException("locks");
      if (document == null) throw new ArgumentNullException("document");
      if (highlighterContainer == null) throw new ArgumentNullException("highlighterContainer");
      if (tagRangeMap == null) throw new ArgumentNullException("tagRangeMap");
      if (converter == null) throw new ArgumentNullException("converter");

      this.myLocks = locks;
      this.myDocument = document;
      this.myHighlighterContainer = highlighterContainer;
      this.myTagRangeMap = tagRangeMap;
      this.myConverter = converter;
    }

    /// <summary>
    /// Returns tags in range.
    /// </summary>
    /// <param name="requestedSnapshotRange">Corresponds to current snapshot.</param>
    /// <returns>Slightly modified ranges, IEnumerable</returns>
    public IEnumerable<TagSnapshotRange<TTag>> GetBySnapshotRange(TextSnapshotRange requestedSnapshotRange)
    {
      TagSnapshotRange<TTag>[] ranges = EmptyArray<TagSnapshotRange<TTag>>.Instance;

      try
      {
        // A call made on the dispatcher thread while a guarded action is already running cannot
        // enter Execute again, so it reads directly under the lock.
        if (myLocks.ReentrancyGuard.Dispatcher.CheckAccess() && myLocks.ReentrancyGuard.IsExecuting)
          using (myLocks.UsingReadLock())
            return GetBySnapshotRangeUngarded(requestedSnapshotRange).ToArray(); // lock code.
        
        // Otherwise the read runs through the reentrancy guard, and ranges is filled only if the
        // guard runs the action.
        myLocks.ReentrancyGuard.Execute("RangeableTagContainer", () =>
        {
          using (myLocks.UsingReadLock())
            ranges = GetBySnapshotRangeUngarded(requestedSnapshotRange).ToArray(); // lock code
        });
      } catch (Exception e)
      {
        Logger.LogException(e);
      }


      return ranges;
    }

    /// <summary>
    /// See GetBySnapshotRange()
    /// </summary>
    /// <param name="requestedSnapshotRange">Corresponds to current snapshot.</param>
    /// <returns>IEnumerable.</returns>
    IEnumerable<TagSnapshotRange<TTag>> GetBySnapshotRangeUngarded(TextSnapshotRange requestedSnapshotRange)
    {
      // convert current snapshot code 'offsets' to 'documemnt' text offsets.
      JetBrains.Util.TextRange documentRange = ActiProTextCoordinateConversionHelper.ToDocumentTextRange(requestedSnapshotRange, myDocument);


      // searching through all the highlighters in the target document, 'documentRange'

      IEnumerable<IHighlighter> allInRange = myHighlighterContainer.GetAllInRange(documentRange);

      // Every highlighter in range must have a mapping; a missing one throws, and the caller's
      // catch turns that into an empty result.
      foreach (IHighlighter highlighter in allInRange)
      {
        if (!myTagRangeMap.ContainsKey(highlighter)) throw new ApplicationException("Highlighter mapping error");

        TagSnapshotRange<TTag> modifiedResult =
          myConverter(myTagRangeMap[highlighter]);

        // The converter may return null to drop a highlighter.
        if (modifiedResult != null)
          yield return modifiedResult;
      }
    }
  }
}
