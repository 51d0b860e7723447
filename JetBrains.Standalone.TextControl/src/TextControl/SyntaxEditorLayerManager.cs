using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using JetBrains.Application;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.Syntax;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// A language service: for each editor document and highlighter layer, one tagger of classification tags and
  /// one of adornment tags, kept in the document's properties. The editor reads a tagger's tags from the
  /// containers attached to it, and repaints a range when the tagger tells it that the tags there changed.
  /// </summary>
  [ShellComponent]
  public class SyntaxEditorLayerManager : ISyntaxLanguageServiceProvider
  {
    public void RegisterServices(ISyntaxLanguage syntaxLanguage)
    {
      syntaxLanguage.RegisterService(this);
    }

    public IRangeableTagger<IClassificationTag> GetClassificationTaggerCollection(IDictionary<object, object> documentProperties, int layer)
    {
      return GetTagger<IClassificationTag>(documentProperties, layer);
    }

    public IRangeableTagger<ICustomAdornmentTag> GetAdornmentTaggerCollection(IDictionary<object, object> documentProperties, int layer)
    {
      return GetTagger<ICustomAdornmentTag>(documentProperties, layer);
    }

    private static LayerTagger<TTag> GetTagger<TTag>(IDictionary<object, object> documentProperties, int layer) where TTag : ITag
    {
      object value;
      if (!documentProperties.TryGetValue(typeof(LayerTagger<TTag>), out value))
        documentProperties[typeof(LayerTagger<TTag>)] = value = new SortedDictionary<int, LayerTagger<TTag>>();
      var layers = (SortedDictionary<int, LayerTagger<TTag>>) value;
      LayerTagger<TTag> tagger;
      if (!layers.TryGetValue(layer, out tagger))
        layers[layer] = tagger = new LayerTagger<TTag>();
      return tagger;
    }

    /// <summary>
    /// Changes told within a batch reach the editor once, as one range that covers them all, when the
    /// outermost batch ends.
    /// </summary>
    private class LayerTagger<TTag> : IRangeableTagger<TTag>, ITagger<TTag> where TTag : ITag
    {
      private readonly List<IRangeableActiproTagContainer<TTag>> myContainers = new List<IRangeableActiproTagContainer<TTag>>();
      private int myBatchDepth;
      private TextSnapshotRange myPendingRange;

      public IDisposable CreateBatch()
      {
        myBatchDepth++;
        return new Batch(this);
      }

      public void NotifyTagsChanged(TextSnapshotRange textRange)
      {
        if (myPendingRange == null)
          myPendingRange = textRange;
        else
          myPendingRange = new TextSnapshotRange(textRange.Snapshot, new TextRange(Math.Min(myPendingRange.StartOffset, textRange.StartOffset),
            Math.Max(myPendingRange.EndOffset, textRange.EndOffset)));
        if (myBatchDepth == 0)
          Flush();
      }

      public void AttachContainer(IRangeableActiproTagContainer<TTag> tagContainer)
      {
        if (!myContainers.Contains(tagContainer))
          myContainers.Add(tagContainer);
      }

      public IEnumerable<TagSnapshotRange<TTag>> GetTags(TextSnapshotRange snapshotRange)
      {
        return myContainers.SelectMany(container => container.GetBySnapshotRange(snapshotRange)).ToArray();
      }

      public event EventHandler<TagsChangedEventArgs> TagsChanged = delegate { };

      private void Flush()
      {
        var range = myPendingRange;
        myPendingRange = null;
        if (range != null)
          TagsChanged(this, new TagsChangedEventArgs(range));
      }

      private class Batch : IDisposable
      {
        private LayerTagger<TTag> myTagger;

        public Batch(LayerTagger<TTag> tagger)
        {
          myTagger = tagger;
        }

        public void Dispose()
        {
          if (myTagger == null) return;
          if (--myTagger.myBatchDepth == 0)
            myTagger.Flush();
          myTagger = null;
        }
      }
    }
  }
}
