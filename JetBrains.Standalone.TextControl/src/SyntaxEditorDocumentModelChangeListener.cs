/*
 * Keeps ActiPro SyntaxEditor taggers, gutter marks and hints in step with the highlighters of a
 * document's markup model. The constructor adds every existing highlighter, commits once, and then
 * subscribes to markup changes and to range-tracking removals for as long as the lifetime lasts.
 * Each highlighter's range is converted to an editor snapshot range and wrapped in a grouping
 * item, which is stored in a map shared with two tag containers. Every tagger touched during one
 * change opens a batch, and CommitChanges closes all of them together. Document edits are
 * forwarded to the range container so tracked highlighter ranges follow the text.
 */
using System;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.Application;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.Impl;
using Collections = System.Collections.Generic;

namespace JetBrains.Standalone.TextControl
{
  internal class SyntaxEditorDocumentModelChangeListener : IDocumentModelChangeListener
  {
    /// <summary>
    /// Maps each tracked highlighter to its grouping item. The same dictionary instance is passed
    /// to both tag containers, and AddHighlighter and RemovedHighlighter keep it in step with
    /// myHighlighterContainer.
    /// </summary>
    private readonly Collections.IDictionary<IHighlighter, IActiProGroupingItem> myTagRangeMap;
    private readonly IDocument myDocument;
    private readonly SyntaxEditor mySyntaxEditor;
    private readonly SyntaxEditorLayerManager myLayerManager;
    private readonly SyntaxEditorTagManager myTagManager;
    private readonly SyntaxEditorGutterManager myGutterManager;
    /// <summary>
    /// Tracks highlighter ranges across edits and is shared with both tag containers and the hint
    /// container.
    /// </summary>
    private readonly IRangeableContainer<IHighlighter> myHighlighterContainer;
    private readonly IRangeableActiproTagContainer<IClassificationTag> myClassificationActiproTagContainer;
    private readonly IRangeableActiproTagContainer<ICustomAdornmentTag> myAdornmentActiproTagContainer;

    public SyntaxEditorDocumentModelChangeListener([NotNull] Lifetime lifetime,
      [NotNull] IShellLocks locks,
      [NotNull] IDocument document,
      [NotNull] SyntaxEditor syntaxEditor,
      [NotNull] SyntaxEditorGutterManager gutterManager,
      [NotNull] SyntaxEditorTagManager tagManager,
      [NotNull] SyntaxEditorLayerManager layerManager,
      [NotNull] SyntaxEditorHintProvider hintProvider,
      [NotNull] IDocumentMarkupManager documentMarkupManager)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (locks == null) throw new ArgumentNullException("locks");
      if (document == null) throw new ArgumentNullException("document");
      if (tagManager == null) throw new ArgumentNullException("tagManager");
      if (layerManager == null) throw new ArgumentNullException("layerManager");
      if (hintProvider == null) throw new ArgumentNullException("hintProvider");
      if (gutterManager == null) throw new ArgumentNullException("gutterManager");
      if (documentMarkupManager == null) throw new ArgumentNullException("documentMarkupManager");

      myDocument = document;
      mySyntaxEditor = syntaxEditor;
      myLayerManager = layerManager;
      myTagManager = tagManager;
      myGutterManager = gutterManager;
      myHighlighterContainer = new RangeableContainer<IHighlighter, DefaultRangeableSet<IHighlighter>>(
        myDocument, locks, DefaultRangeableSet<IHighlighter>.Factory);
      myTagRangeMap = new Collections.Dictionary<IHighlighter, IActiProGroupingItem>();
      // Both tag containers share the same highlighter container and map, and differ only in the
      // selector that picks the classification or the adornment range from a grouping item.
      myClassificationActiproTagContainer = new RangeableActiproTagContainer<IClassificationTag>(
        locks, document, myHighlighterContainer, myTagRangeMap, c => c.ClassificationTagRange);
      myAdornmentActiproTagContainer = new RangeableActiproTagContainer<ICustomAdornmentTag>(
        locks, document, myHighlighterContainer, myTagRangeMap, c => c.AdornmentTagRange);
      
      // When the lifetime ends, every grouping item is disposed. ToArray copies the values first,
      // so the loop does not enumerate the dictionary while items are disposed.
      lifetime.AddAction(() =>
                           {
                             foreach (IActiProGroupingItem tagRange in myTagRangeMap.Values.ToArray())
                               tagRange.Dispose();

                             myTagRangeMap.Clear();
                           });
      // Existing highlighters are loaded before the Changed subscription, and one CommitChanges
      // closes the batches opened while adding them.
      var documentMarkupModel = documentMarkupManager.GetMarkupModel(document);
      foreach (IHighlighter item in documentMarkupModel.GetHighlightersEnumerable())
      {
        AddHighlighter(item);
      }
      CommitChanges();

      // Both subscriptions are brackets, attached now and detached when the lifetime ends. When
      // the container drops highlighters during an edit, RemoveHighlighterImpl cleans up the map
      // and gutter without touching the container again.
      lifetime.AddBracket(() => myHighlighterContainer.RemovedOnDocumentChange += RemoveHighlighterImpl,
                          () => myHighlighterContainer.RemovedOnDocumentChange -= RemoveHighlighterImpl);
      lifetime.AddBracket(() => documentMarkupModel.Changed += HighlighterChanged,
                          () => documentMarkupModel.Changed -= HighlighterChanged);
      var hintContainer = new SyntaxEditorHintContainer(locks, document, myHighlighterContainer);
      hintProvider.AttachContainer(hintContainer);
    }

    private void HighlighterChanged(DocumentMarkupModifiedEventArgs args)
    {
      // An event with no added, removed or modified highlighters is ignored.
      if (args.Added.Count == 0 && args.Removed.Count == 0 && args.Modified.Count == 0)
        return;
      foreach (IHighlighter item in args.Added)
      {
        AddHighlighter(item);
      }
      foreach (IHighlighter item in args.Removed)
      {
        RemovedHighlighter(item);
      }
      // A modified highlighter is removed and then added again, so its snapshot range, grouping
      // item and gutter mark are rebuilt from its current state. The single CommitChanges
      // afterwards closes every batch opened across the whole event.
      foreach (IHighlighter item in args.Modified)
      {
        RemovedHighlighter(item);
        AddHighlighter(item);
      }
      CommitChanges();
    }

    private void AddHighlighter([NotNull] IHighlighter highlighter)
    {
      // Adding a highlighter that is already tracked throws, because the map would otherwise hold
      // two items for it.
      if (myHighlighterContainer.Contains(highlighter))
        throw new ApplicationException("Highlighter allready present in RangeableContainer");
      if (myTagRangeMap.ContainsKey(highlighter))
        throw new ApplicationException("Highlighter allready present in TagRangeMap");

      // Converts the highlighter's document range into a range on the editor document's current
      // snapshot.
      TextSnapshotRange snapshotRange = ActiProTextCoordinateConversionHelper.ToActiproTextSnapshotRange(highlighter.Range, highlighter.Document, mySyntaxEditor.Document.CurrentSnapshot);

      // The tag manager may return null. The item is still stored with null taggers so removal
      // works the same way, and its tag ranges then return null, so NotifyHighlighterChanged does
      // nothing for it.
      ISyntaxEditorHighlighter groupingItem = myTagManager.CreateSyntaxEditorHighlighter(highlighter, snapshotRange);

      IRangeableTagger<IClassificationTag> classificationTagger = null;
      IRangeableTagger<ICustomAdornmentTag> adornmentTagger = null;
      if (groupingItem != null)
      {
        classificationTagger = myLayerManager.GetClassificationTaggerCollection(mySyntaxEditor.Document.Properties, groupingItem.Layer);
        adornmentTagger = myLayerManager.GetAdornmentTaggerCollection(mySyntaxEditor.Document.Properties, groupingItem.Layer);
      }

      var item = new ActiProGroupingItem(classificationTagger, adornmentTagger, groupingItem);
      // Taggers are notified first, then the highlighter goes into the map and the container. The
      // gutter manager is called only when the highlighter has a gutter mark.
      NotifyHighlighterChanged(item);

      myTagRangeMap.Add(highlighter, item);
      myHighlighterContainer.Add(highlighter);
      if (highlighter.GutterMark != null)
        myGutterManager.AddHighlighter(mySyntaxEditor, highlighter, snapshotRange);
    }

    /// <summary>
    /// Explicit removal requires the highlighter in both the container and the map, removes it from
    /// the container, then runs the shared cleanup.
    /// </summary>
    private void RemovedHighlighter([NotNull] IHighlighter highlighter)
    {
      if (!myHighlighterContainer.Contains(highlighter))
        throw new ApplicationException("Highlighter not present in RangeableContainer");
      if (!myTagRangeMap.ContainsKey(highlighter))
        throw new ApplicationException("Highlighter not present in TagRangeMap");

      myHighlighterContainer.Remove(highlighter);
      RemoveHighlighterImpl(highlighter);
    }

    /// <summary>
    /// Shared by explicit removal and the container's RemovedOnDocumentChange event, so a missing
    /// map entry is tolerated. Taggers are notified before Dispose because Dispose nulls the item's
    /// highlighter, after which its tag ranges return null and the old region could not be
    /// reported.
    /// </summary>
    private void RemoveHighlighterImpl([NotNull] IHighlighter highlighter)
    {
      if (myTagRangeMap.ContainsKey(highlighter))
      {
        IActiProGroupingItem item = myTagRangeMap[highlighter];
        myTagRangeMap.Remove(highlighter);
        NotifyHighlighterChanged(item);
        item.Dispose();
      }

      if (highlighter.GutterMark != null)
        myGutterManager.RemoveHighlighter(highlighter);
    }

    /// <summary>
    /// Holds the open batch for each tagger touched since the last CommitChanges, at most one per
    /// tagger.
    /// </summary>
    private readonly Collections.IDictionary<IRangeableTagger<IClassificationTag>, IDisposable> myClassificationTaggerBatchMap = new Collections.Dictionary<IRangeableTagger<IClassificationTag>, IDisposable>();
    private readonly Collections.IDictionary<IRangeableTagger<ICustomAdornmentTag>, IDisposable> myAdornmentTaggerBatchMap = new Collections.Dictionary<IRangeableTagger<ICustomAdornmentTag>, IDisposable>();
    /// <summary>
    /// Disposes each open batch, which ends it, then clears both maps so the next change opens
    /// fresh batches.
    /// </summary>
    private void CommitChanges()
    {
      foreach (var c in myClassificationTaggerBatchMap.ToArray())
        c.Value.Dispose();
      myClassificationTaggerBatchMap.Clear();
      foreach (var c in myAdornmentTaggerBatchMap.ToArray())
        c.Value.Dispose();
      myAdornmentTaggerBatchMap.Clear();
    }

    /// <summary>
    /// The first time a tagger is seen in a cycle, a batch is opened and its tag container
    /// attached. For example, two highlighters on the same layer open one batch and send two
    /// NotifyTagsChanged calls.
    /// </summary>
    private void NotifyHighlighterChanged(IActiProGroupingItem groupItem)
    {
      if (groupItem != null)
      {
        if (groupItem.ClassificationTagRange != null)
        {
          var tagger = groupItem.ClassificationTagger;
          if (!myClassificationTaggerBatchMap.ContainsKey(tagger))
          {
            myClassificationTaggerBatchMap.Add(tagger, tagger.CreateBatch());
            tagger.AttachContainer(myClassificationActiproTagContainer);
          }
          tagger.NotifyTagsChanged(groupItem.ClassificationTagRange.SnapshotRange);
        }
        if (groupItem.AdornmentTagRange != null)
        {
          var tagger = groupItem.AdornmentTagger;
          if (!myAdornmentTaggerBatchMap.ContainsKey(tagger))
          {
            myAdornmentTaggerBatchMap.Add(tagger, tagger.CreateBatch());
            tagger.AttachContainer(myAdornmentActiproTagContainer);
          }
          tagger.NotifyTagsChanged(groupItem.AdornmentTagRange.SnapshotRange);
        }
      }
    }

    public void BeforeDocumentChange(DocumentChange change)
    {
      // Forwarded before the edit so the container can prepare its range updates.
      myHighlighterContainer.BeforeDocumentChange(change);
    }

    public void OnDocumentChange(DocumentChange change, RowModelChangeInfo args)
    {
      // Forwarded after the edit so tracked ranges shift with the text, and highlighters may be
      // dropped through RemovedOnDocumentChange.
      myHighlighterContainer.OnDocumentChange(change);
    }
    
    /// <summary>
    /// Pairs a syntax-editor highlighter with the classification and adornment taggers of its
    /// layer. When the highlighter is null, the taggers are never stored.
    /// </summary>
    private class ActiProGroupingItem : IActiProGroupingItem
    {
      private readonly IRangeableTagger<IClassificationTag> myClassificationTagger;
      private readonly IRangeableTagger<ICustomAdornmentTag> myAdornmentTagger;
      private ISyntaxEditorHighlighter myHighlighter;

      public ActiProGroupingItem(IRangeableTagger<IClassificationTag> classificationTagger, IRangeableTagger<ICustomAdornmentTag> adornmentTagger, ISyntaxEditorHighlighter highlighter)
      {
        myHighlighter = highlighter;
        if (highlighter == null)
          return;
        myClassificationTagger = classificationTagger;
        myAdornmentTagger = adornmentTagger;
      }

      /// <summary>
      /// Dispose sets the highlighter to null, so a second call does nothing and both tag ranges
      /// read null afterwards.
      /// </summary>
      public void Dispose()
      {
        if (myHighlighter != null)
        {
          myHighlighter.Dispose();
        }
        myHighlighter = null;
      }

      public IRangeableTagger<IClassificationTag> ClassificationTagger
      {
        get { return myClassificationTagger; }
      }

      public IRangeableTagger<ICustomAdornmentTag> AdornmentTagger
      {
        get { return myAdornmentTagger; }
      }

      /// <summary>
      /// Returns null when there is no highlighter or after Dispose.
      /// </summary>
      public TagSnapshotRange<IClassificationTag> ClassificationTagRange
      {
        get { return myHighlighter == null ? null : myHighlighter.ClassificationTagSnapshotRange; }
      }

      public TagSnapshotRange<ICustomAdornmentTag> AdornmentTagRange
      {
        get { return myHighlighter == null ? null : myHighlighter.AdornmentTagSnapshotRange; }
      }
    }
  }
}
