/*
 * Turns highlighter attributes into Actipro tags: the text and background colours become a
 * classification style, and the effect colours become an adornment style. Each style is registered
 * under a new classification type in AmbientHighlightingStyleRegistry. Tags for highlighters with
 * an AttributeId are cached by that id, shared, and unregistered when the manager's lifetime ends.
 * Highlighters without an id get tags under a unique numeric name, and the SyntaxEditorHighlighter
 * wrapping them unregisters those tags on Dispose. A SyntaxEditorHighlighter pairs the tags with a
 * snapshot range and a layer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.TextControl.DocumentMarkup;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace JetBrains.Standalone.TextControl
{

  /// <summary>
  /// The tag manager is provided to enable the multiple text adornment layers for the syntax editor.
  /// It is responsible for creating classification types associated with a highlighter. 
  /// </summary>
  [ShellComponent]
  public class SyntaxEditorTagManager
  {
    /// <summary>
    /// Describes a syntax editor highlighter 
    /// </summary>
    private class HighlighterTags : IDisposable
    {
      /// <summary>
      /// Either tag may be null, but the constructor requires at least one of them.
      /// </summary>
      private readonly ICustomAdornmentTag myAdornmentTag;
      private readonly IClassificationTag myClassificationTag;
      private readonly int myLayer;
      /// <summary>
      /// True only for tags built for a highlighter without AttributeId; only those are disposed by
      /// SyntaxEditorHighlighter.
      /// </summary>
      private readonly bool myIsLocalTag;

      public HighlighterTags(string highlighterAttributeId,
        HighlightingStyle classificationStyle, HighlightingStyle adornmentStyle,
        Effect effect, int layer, bool isLocalTag)
      {
        // GetOrCreateHighlighterTags only constructs this when at least one style exists, so this
        // throw marks a caller error.
        if (classificationStyle == null && adornmentStyle == null) throw new ApplicationException("classificationStyle==null && adornmentStyle==null");

        myLayer = layer;
        myIsLocalTag = isLocalTag;

        // The prefixes keep the two types for one id distinct, e.g. "adornmentType:X" and
        // "classificationType:X"; the effect also supplies the element builder and thickness.
        myAdornmentTag = adornmentStyle == null ? null : new CustomAdornmentTag(
          RegisterClassificationType("adornmentType:" + highlighterAttributeId, adornmentStyle),
          SyntaxEditorAdornmentElementBuilder.GetBuilder(effect), effect.Thickness);

        myClassificationTag = classificationStyle == null ? null : new ClassificationTag(
          RegisterClassificationType("classificationType:" + highlighterAttributeId, classificationStyle));
      }

      public ICustomAdornmentTag AdornmentTag
      {
        get { return myAdornmentTag; }
      }

      public IClassificationTag ClassificationTag
      {
        get { return myClassificationTag; }
      }

      public int Layer
      {
        get { return myLayer; }
      }

      public bool IsLocalTag
      {
        get { return myIsLocalTag; }
      }

      private static IClassificationType RegisterClassificationType(string higligthtingName, [NotNull] HighlightingStyle highlightingStyle)
      {
        if (highlightingStyle == null) throw new ArgumentNullException("highlightingStyle");

        // A new classification type is created on each call, with its name as the key under which
        // the style is registered.
        var classificationType = new ClassificationType(higligthtingName);
        AmbientHighlightingStyleRegistry.Instance.Register(classificationType, highlightingStyle, true);
        return classificationType;
      }

      public void Dispose()
      {
        // Only the types actually created in the constructor are unregistered; a null tag is
        // skipped.
        if (myAdornmentTag != null)
          AmbientHighlightingStyleRegistry.Instance.Unregister(myAdornmentTag.ClassificationType);

        if (myClassificationTag != null)
          AmbientHighlightingStyleRegistry.Instance.Unregister(myClassificationTag.ClassificationType);
      }
    }

    /// <summary>
    /// Describes a syntax editor highlighter with specified snapshot range.
    /// </summary>
    private class SyntaxEditorHighlighter : ISyntaxEditorHighlighter
    {
      private readonly HighlighterTags myHighlighterTags;
      private readonly TagSnapshotRange<ICustomAdornmentTag> myAdornmentTagSnapshotRange;
      private readonly TagSnapshotRange<IClassificationTag> myClassificationTagSnapshotRange;

      public SyntaxEditorHighlighter([NotNull] HighlighterTags highlighterTags, TextSnapshotRange snapshotRange)
      {
        if (highlighterTags == null) 
          throw new ArgumentNullException("highlighterTags");


        myHighlighterTags = highlighterTags;
        // A range object exists only for a tag that exists, so the matching property returns null
        // otherwise.
        myClassificationTagSnapshotRange = highlighterTags.ClassificationTag == null ? null 
          : new TagSnapshotRange<IClassificationTag>(snapshotRange, highlighterTags.ClassificationTag);
        myAdornmentTagSnapshotRange = highlighterTags.AdornmentTag == null ? null
          : new TagSnapshotRange<ICustomAdornmentTag>(snapshotRange, highlighterTags.AdornmentTag);
      }

      public void Dispose()
      {
        // Shared, cached tags outlive a single highlighter and are released by the manager's
        // lifetime action; only local tags are released here.
        if (myHighlighterTags.IsLocalTag)
          myHighlighterTags.Dispose();
      }

      public int Layer
      {
        get { return myHighlighterTags.Layer; }
      }

      public TagSnapshotRange<IClassificationTag> ClassificationTagSnapshotRange
      {
        get { return myClassificationTagSnapshotRange; }
      }

      public TagSnapshotRange<ICustomAdornmentTag> AdornmentTagSnapshotRange
      {
        get { return myAdornmentTagSnapshotRange; }
      }
    }

    /// <summary>
    /// Source of unique names for highlighters without AttributeId; the value is read and then
    /// incremented, giving "0", "1", and so on.
    /// </summary>
    private ulong myLocalLayerCounter = 0;
    /// <summary>
    /// Holds only the shared tags, keyed by AttributeId.
    /// </summary>
    private readonly IDictionary<string, HighlighterTags> myHighlightersList = new Dictionary<string, HighlighterTags>();

    public SyntaxEditorTagManager([NotNull] Lifetime lifetime, [NotNull] IShellLocks locks)
    {
      if (lifetime == null) 
        throw new ArgumentNullException("lifetime");
      if (locks == null)
        throw new ArgumentNullException("locks");

      // At lifetime end, every cached type is unregistered; ToArray takes a snapshot of the
      // entries before they are disposed and the map is cleared.
      lifetime.AddAction(() =>
        {
          foreach (var pair in myHighlightersList.ToArray())
            pair.Value.Dispose();
          myHighlightersList.Clear();
        });
    }

    public ISyntaxEditorHighlighter CreateSyntaxEditorHighlighter(IHighlighter highlighter, TextSnapshotRange snapshotRange)
    {
      HighlighterTags result = GetOrCreateHighlighterTags(highlighter);

      // Null when both the text colours and the effect colours are fully transparent, so there is
      // nothing to draw.
      return result == null ? null : new SyntaxEditorHighlighter(result, snapshotRange);
    }

    private HighlighterTags GetOrCreateHighlighterTags(IHighlighter highlighter)
    {
      HighlighterTags result = null;
      // The cache key is the AttributeId alone, so the first highlighter with an id fixes the
      // styles, effect and layer for every later highlighter with that id.
      if (highlighter.AttributeId != null && myHighlightersList.TryGetValue(highlighter.AttributeId, out result))
        return result;

      // Primary highlighting text foreground and background
      HighlightingStyle classificationStyle = BuildHighlightingStyle(highlighter.Attributes.Color, highlighter.Attributes.BackgroundColor);

      // Underlining, squiggly lines, framing, etcetera
      var effect = highlighter.Attributes.Effect;
      // The effect colour acts as the foreground and the fill colour as the background of the
      // adornment style.
      HighlightingStyle adornmentStyle = BuildHighlightingStyle(effect.Color, effect.FillColor);

      if (classificationStyle != null || adornmentStyle != null)
      {
        if (highlighter.AttributeId != null)
        {
          result = new HighlighterTags(highlighter.AttributeId, classificationStyle, adornmentStyle, effect, highlighter.Layer, false);
          // Add throws on a duplicate key, but the TryGetValue above has already ruled one out.
          myHighlightersList.Add(highlighter.AttributeId, result);
        }
        else
        {
          // With the counter at 0 the name is "0" and the counter becomes 1; these tags are never
          // cached.
          string localTagName = (myLocalLayerCounter++).ToString(CultureInfo.InvariantCulture);
          result = new HighlighterTags(localTagName, classificationStyle, adornmentStyle, effect, highlighter.Layer, true);
        }
      }

      return result;
    }

    private static HighlightingStyle BuildHighlightingStyle(System.Drawing.Color foreground, System.Drawing.Color background)
    {
      // Converts GDI colours to WPF colours channel by channel, keeping alpha, which decides
      // transparency below.
      return BuildHighlightingStyle(
         System.Windows.Media.Color.FromArgb(foreground.A, foreground.R, foreground.G, foreground.B),
         System.Windows.Media.Color.FromArgb(background.A, background.R, background.G, background.B));
    }

    private static HighlightingStyle BuildHighlightingStyle(System.Windows.Media.Color foreground, System.Windows.Media.Color background)
    {
      // Alpha 0 counts as transparent: foreground alpha 255 with background alpha 0 gives a
      // foreground-only style, and both at 0 gives null.
      if (foreground.A == 0 && background.A == 0)
        return null;
      if (background.A == 0) // Transparent background
        return new HighlightingStyle(new System.Windows.Media.SolidColorBrush(foreground));
      if (foreground.A == 0) // Transparent foreground
        return new HighlightingStyle(null, new System.Windows.Media.SolidColorBrush(background));

      return new HighlightingStyle(
        new System.Windows.Media.SolidColorBrush(foreground),
        new System.Windows.Media.SolidColorBrush(background));
    }
  }
}
