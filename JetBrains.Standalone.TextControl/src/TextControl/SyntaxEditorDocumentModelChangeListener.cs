/*
 * Keeps SyntaxEditor tags and gutter marks in step with the highlighters of a document's markup
 * model. The constructor converts every highlighter already present and then subscribes to markup
 * changes and to highlighters that the rangeable container drops during document edits. Every add
 * and remove goes through AddHighlighter or RemoveHighlighterImpl, which keep one grouping item
 * per highlighter in myTagRangeMap and tell the affected taggers which range changed. Each tagger
 * touched since the last commit holds an open batch in one of the two batch maps, and
 * CommitChanges ends those batches after the initial load, after each markup change and after each
 * document edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.Impl;
using JetBrains.Application.Threading;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The owning text control forwards document edits through the listener interface, as
  /// BeforeDocumentChange and then OnDocumentChange, so that the container can shift or drop
  /// highlighter ranges.
  /// </summary>
  internal class SyntaxEditorDocumentModelChangeListener : IDocumentModelChangeListener
  {
    private readonly IDocument myDocument;
    private readonly SyntaxEditor mySyntaxEditor;
    private readonly SyntaxEditorLayerManager myLayerManager;
    private readonly SyntaxEditorTagManager myTagManager;
    private readonly SyntaxEditorGutterManager myGutterManager;

    /// <summary>
    /// Holds every mirrored highlighter by document range; during an edit it can drop highlighters
    /// and raise RemovedOnDocumentChange.
    /// </summary>
    private readonly IRangeableContainer<IHighlighter> myHighlighterContainer;
    /// <summary>
    /// Holds the same highlighters as myHighlighterContainer, each with its grouping item;
    /// AddHighlighter and RemovedHighlighter throw when the two collections disagree.
    /// </summary>
    private readonly IDictionary<IHighlighter, IActiProGroupingItem> myTagRangeMap;

    /// <summary>
    /// Both containers read the same highlighter container and map, and differ only in which tag
    /// range of a grouping item they pick; a tagger is attached to one the first time it is
    /// notified in a commit cycle.
    /// </summary>
    private readonly IRangeableActiproTagContainer<IClassificationTag> myClassificationActiproTagContainer;
    private readonly IRangeableActiproTagContainer<ICustomAdornmentTag> myAdornmentActiproTagContainer;

    /// <summary>
    /// Taggers notified since the last CommitChanges, each with the batch opened for it, so a
    /// tagger gets at most one batch per cycle.
    /// </summary>
    private readonly IDictionary<IRangeableTagger<IClassificationTag>, IDisposable> myClassificationTaggerBatchMap = new Dictionary<IRangeableTagger<IClassificationTag>, IDisposable>();
    private readonly IDictionary<IRangeableTagger<ICustomAdornmentTag>, IDisposable> myAdornmentTaggerBatchMap = new Dictionary<IRangeableTagger<ICustomAdornmentTag>, IDisposable>();

    public SyntaxEditorDocumentModelChangeListener(
      Lifetime lifetime,
      IShellLocks locks,
      IDocument document,
      SyntaxEditor syntaxEditor,
      SyntaxEditorGutterManager gutterManager,
      SyntaxEditorTagManager tagManager,
      SyntaxEditorLayerManager layerManager,
      SyntaxEditorHintProvider hintProvider,
      IDocumentMarkupManager documentMarkupManager)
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
      myHighlighterContainer = new RangeableContainer<IHighlighter, DefaultRangeableSet<IHighlighter>>(myDocument, locks, DefaultRangeableSet<IHighlighter>.Factory);
      myTagRangeMap = new Dictionary<IHighlighter, IActiProGroupingItem>();

      myClassificationActiproTagContainer = new RangeableActiproTagContainer<IClassificationTag>(locks,document,myHighlighterContainer,myTagRangeMap,c=>c.ClassificationTagRange);
      myAdornmentActiproTagContainer = new RangeableActiproTagContainer<ICustomAdornmentTag>(locks,document,myHighlighterContainer,myTagRangeMap,c=>c.AdornmentTagRange);

      // When the lifetime ends, every remaining grouping item is disposed over a snapshot of the
      // values, and then the map is emptied.
      lifetime.AddAction(() =>
      {
        foreach (var groupingItem in myTagRangeMap.Values.ToArray())
        {
          groupingItem.Dispose();          
        }
        myTagRangeMap.Clear();
      });

      // Existing highlighters are loaded before the Changed subscription, so none of them is added
      // twice, and the CommitChanges below ends the batches this opens.
      var documentMarkupModel = documentMarkupManager.GetMarkupModel(document);
      foreach (var highlighter in documentMarkupModel.GetHighlightersEnumerable())
      {        
        AddHighlighter(highlighter);
      }
      
      CommitChanges();
      
      lifetime.AddBracket(
        () => myHighlighterContainer.RemovedOnDocumentChange += RemoveHighlighterImpl,
        () => myHighlighterContainer.RemovedOnDocumentChange -= RemoveHighlighterImpl);

      lifetime.AddBracket(
          () => documentMarkupModel.Changed += HighlighterChanged,
          () => documentMarkupModel.Changed -= HighlighterChanged);

      // The hint container shares the highlighter container, so quick info works from the same set
      // of highlighters.
      var syntaxEditorHintContainer = new SyntaxEditorHintContainer(locks, document, myHighlighterContainer);
      hintProvider.AttachContainer(syntaxEditorHintContainer);
    }

    private void HighlighterChanged(DocumentMarkupModifiedEventArgs args)
    {
      // A notification with nothing added, removed or modified returns without committing.
      if(args.Added.Count == 0 && args.Removed.Count ==0 && args.Modified.Count ==0)return;

      foreach (var highlighter in args.Added)
        AddHighlighter(highlighter);

      foreach (var highlighter in args.Removed)
        RemovedHighlighter(highlighter);

      // A modified highlighter is removed and then added again, which rebuilds its converted range
      // and editor highlighter; removal must come first because AddHighlighter throws for a
      // highlighter that is still tracked.
      foreach (var highlighter in args.Modified)
      {
        RemovedHighlighter(highlighter);
        AddHighlighter(highlighter);        
      }

      CommitChanges();
    }

    private void AddHighlighter(IHighlighter highlighter)
    {
      // A highlighter added twice throws instead of being tracked twice.
      if (myHighlighterContainer.Contains(highlighter)) throw new ApplicationException("Highlighter allready present in RangeableContainer");
      if (myTagRangeMap.ContainsKey(highlighter)) throw new ApplicationException("Highlighter allready present in TagRangeMap");

      // The range is converted into the editor's current snapshot; when the tag manager returns
      // null, no taggers are looked up, the grouping item reports null ranges and gets no tagger
      // notifications, but the highlighter is still tracked.
      var htmlRange = ActiProTextCoordinateConversionHelper.ToActiproTextSnapshotRange(highlighter.Range, highlighter.Document, mySyntaxEditor.Document.CurrentSnapshot);
      var syntaxEditorHighlighter = myTagManager.CreateSyntaxEditorHighlighter(highlighter, htmlRange);
      IRangeableTagger<IClassificationTag> classificationTagger = null;
      IRangeableTagger<ICustomAdornmentTag> adornmentTagger = null;

      if (syntaxEditorHighlighter != null)
      {
        classificationTagger = myLayerManager.GetClassificationTaggerCollection(mySyntaxEditor.Document.Properties, syntaxEditorHighlighter.Layer);
        adornmentTagger = myLayerManager.GetAdornmentTaggerCollection(mySyntaxEditor.Document.Properties, syntaxEditorHighlighter.Layer);

      }

      var tagGroupItem = new ActiProGroupingItem(classificationTagger, adornmentTagger, syntaxEditorHighlighter);
      NotifyHighlighterChanged(tagGroupItem);

      myTagRangeMap.Add(highlighter, tagGroupItem);
      myHighlighterContainer.Add(highlighter);

      // Gutter marks are handled apart from tags, even when no editor highlighter was created.
      if(highlighter.GutterMark != null)
      {
        myGutterManager.AddHighlighter(mySyntaxEditor, highlighter,htmlRange);
      }
    }

    /// <summary>
    /// Expects a highlighter that was added earlier and still tracked in both collections; one that
    /// a document edit already dropped from both is skipped, and one missing from only one throws.
    /// </summary>
    private void RemovedHighlighter(IHighlighter highlighter)
    {
      if (!myHighlighterContainer.Contains(highlighter) && !myTagRangeMap.ContainsKey(highlighter)) return;
      if (!myHighlighterContainer.Contains(highlighter)) throw new ApplicationException("Highlighter not present in RangeableContainer");
      if (!myTagRangeMap.ContainsKey(highlighter)) throw new ApplicationException("Highlighter not present in TagRangeMap");

      // Removing the highlighter from the container first leaves RemoveHighlighterImpl with only
      // the map entry and the gutter mark to clean up.
      myHighlighterContainer.Remove(highlighter);
      RemoveHighlighterImpl(highlighter);
    }

    /// <summary>
    /// Shared cleanup for explicit removals and for the container's RemovedOnDocumentChange event;
    /// a highlighter with no map entry skips the tag step, but its gutter mark is still removed.
    /// </summary>
    private void RemoveHighlighterImpl(IHighlighter highlighter)
    {
      if (myTagRangeMap.ContainsKey(highlighter))
      {
        var groupItem = myTagRangeMap[highlighter];
        myTagRangeMap.Remove(highlighter);
        // The taggers are notified before Dispose, because after Dispose the item's tag ranges
        // read null and no tagger would be told that the range changed.
        NotifyHighlighterChanged(groupItem);
        groupItem.Dispose();
      }

      if (highlighter.GutterMark != null)
      {
        myGutterManager.RemoveHighlighter(highlighter);
      }
    }

    private void CommitChanges()
    {
      // Each open batch is disposed once and the maps are cleared, so the next notification opens
      // a new batch and attaches the container again.
      foreach (var pair in myClassificationTaggerBatchMap.ToArray())
      {
        pair.Value.Dispose();
      }
      myClassificationTaggerBatchMap.Clear();


      foreach (var pair in myAdornmentTaggerBatchMap.ToArray())
      {
        pair.Value.Dispose();
      }
      myAdornmentTaggerBatchMap.Clear();

    }

    /// <summary>
    /// For each non-null tag range, makes sure the tagger has an open batch and the shared
    /// container attached, then reports the range as changed.
    /// </summary>
    private void NotifyHighlighterChanged(IActiProGroupingItem groupItem)
    {

      if(groupItem != null)
      {
        if(groupItem.ClassificationTagRange != null)
        {
          var tagger = groupItem.ClassificationTagger;
          if (!myClassificationTaggerBatchMap.ContainsKey(tagger))
          {
            myClassificationTaggerBatchMap.Add(tagger,tagger.CreateBatch());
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
      // Lets the container prepare its ranges before the text changes.
      myHighlighterContainer.BeforeDocumentChange(change);
    }

    public void OnDocumentChange(DocumentChange change, RowModelChangeInfo args)
    {
      // Updating the container can raise RemovedOnDocumentChange, whose notifications open batches
      // that the following CommitChanges ends.
      myHighlighterContainer.OnDocumentChange(change);
      CommitChanges();
    }

    /// <summary>
    /// Pairs an editor highlighter with the taggers of its layer; when the highlighter is null,
    /// both taggers stay null.
    /// </summary>
    private class ActiProGroupingItem : IActiProGroupingItem, IDisposable
    {
      public ActiProGroupingItem(IRangeableTagger<IClassificationTag> classificationTagger, IRangeableTagger<ICustomAdornmentTag> adornmentTagger, ISyntaxEditorHighlighter highlighter)
      {
        myHighlighter = highlighter;
        if (highlighter == null) return;
        myClassificationTagger = classificationTagger;
        myAdornmentTagger = adornmentTagger;
      }

      private readonly IRangeableTagger<IClassificationTag> myClassificationTagger;
      private readonly IRangeableTagger<ICustomAdornmentTag> myAdornmentTagger;
      private ISyntaxEditorHighlighter myHighlighter;

      /// <summary>
      /// Calling Dispose again does nothing, because the highlighter reference is cleared after the
      /// first call.
      /// </summary>
      public void Dispose()
      {
        if (myHighlighter != null) myHighlighter.Dispose();
        myHighlighter = null;
      }
      public IRangeableTagger<IClassificationTag> ClassificationTagger { get { return myClassificationTagger; } }
      public IRangeableTagger<ICustomAdornmentTag> AdornmentTagger { get { return myAdornmentTagger; } }
      /// <summary>
      /// Null once the item is disposed or when it never had an editor highlighter, which is what
      /// NotifyHighlighterChanged tests before touching a tagger.
      /// </summary>
      public TagSnapshotRange<IClassificationTag> ClassificationTagRange { get { return myHighlighter != null ? myHighlighter.ClassificationTagSnapshotRange : null; } }
      public TagSnapshotRange<ICustomAdornmentTag> AdornmentTagRange { get { return myHighlighter != null ? myHighlighter.AdornmentTagSnapshotRange : null; } }


    }
  }


}
