/*
 * Keeps gutter marks for each SyntaxEditor and shows them in the gutter margin of every editor
 * view attached to that editor. AddRemoveTextControl registers and unregisters views: a newly
 * added view first receives every stored mark of its editor, and once the last view of an editor
 * goes away, that editor's stored marks are dropped. AddHighlighter stores a mark and pushes it
 * into the views already known, while RemoveHighlighter takes it out of those views and then out
 * of the store. Highlighters without a GutterMark are ignored by both, so adding and removing stay
 * symmetric.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.Standalone.TextControl.Internal;
using JetBrains.Standalone.TextControl.TextControl.Internal;
using JetBrains.TextControl;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.Util;
using JetBrains.Util.Logging;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using JetBrains.Standalone.TextControl.TextControl;

namespace JetBrains.Standalone.TextControl
{
  /// <summary>
  /// Manages the text control syntax editor gutter margins and gutter marks
  /// </summary>
  [ShellComponent]
  public class SyntaxEditorGutterManager
  {
    /// <summary>
    /// Maps one SyntaxEditor to all of its views; the Remove branch below relies on the editor
    /// ceasing to be a key once its last view is removed.
    /// </summary>
    private readonly OneToSetMap<SyntaxEditor, IEditorView> myEditorViewMap =
      new OneToSetMap<SyntaxEditor, IEditorView>();

    /// <summary>
    /// Every stored gutter mark with its editor and start position, kept so that views added later
    /// can be filled in.
    /// </summary>
    private readonly JetHashSet<GutterMarkHighlighter> myHighlighters = new JetHashSet<GutterMarkHighlighter>();

    #region Gutter margin events

    /// <summary>
    /// Occurs when a syntax editor gutter margin is added or removed from the text control.
    /// </summary>
    public void AddRemoveTextControl(AddRemoveEventArgs<KeyValuePair<SyntaxEditorTextControl, SyntaxEditor>> args)
    {
      SyntaxEditor syntaxEditor = args.Value.Value;
      IEditorView editorView = args.Value.Key.EditorView;
      switch (args.Action)
      {
        case AddRemove.Add:
          // Only the first margin of this type in the view receives marks; a view without one is
          // still registered.
          var gutterMargin = editorView.Margins.FirstOrDefault(margin => margin is ActiproEditorViewGutterMargin) as ActiproEditorViewGutterMargin;
          if (gutterMargin != null)
          {
            // Add all gutter mark highlighters at once
            foreach (var h in myHighlighters.Where(item => item.Editor == syntaxEditor))
              gutterMargin.AddGutterMark(h.Highlighter, h.Position);
          }
          // The view is registered after the stored marks are replayed, so later AddHighlighter
          // calls also reach this view.
          myEditorViewMap.Add(syntaxEditor, editorView);
          break;
        case AddRemove.Remove:
          myEditorViewMap.Remove(syntaxEditor, editorView);
          // Stored marks are dropped only when no view of the editor remains; with two views,
          // removing one keeps the marks for the other.
          if (!myEditorViewMap.ContainsKey(syntaxEditor))
            myHighlighters.RemoveWhere(item => item.Editor == syntaxEditor);
          break;
      }
    }

    /// <summary>
    /// Gets the gutter margin element from the syntax editor.
    /// </summary>
    /// <param name="textControl">An <see cref="ITextControl"/> instance.</param>
    /// <returns>The gutter margin element.</returns>
    [CanBeNull]
    public FrameworkElement GetGutterMarginElement([NotNull] ITextControl textControl)
    {
      if (textControl == null)
        throw new ArgumentNullException("textControl");

      var syntaxEditorTextControl = textControl as SyntaxEditorTextControl;
      // A text control of another type has no such margin, so the error is logged and null
      // returned instead of throwing.
      if (syntaxEditorTextControl == null)
      {
        Logger.LogError("Text control must be a SyntaxEditorTextControl");
        return null;
      }

      var gutterMargin = syntaxEditorTextControl.EditorView.Margins.OfType<ActiproEditorViewGutterMargin>().FirstOrDefault();
      // Null is also returned when the view has no gutter margin.
      return gutterMargin != null ? gutterMargin.GutterMarginElement : null;
    }

    #endregion

    #region Gutter mark highlighters events

    /// <summary>
    /// Occurs when a gutter mark highlighter is shown or changed.
    /// </summary>
    public void AddHighlighter([NotNull] SyntaxEditor syntaxEditor, [NotNull] IHighlighter highlighter, TextSnapshotRange snapshotRange)
    {
      if (syntaxEditor == null)
        throw new ArgumentNullException("syntaxEditor");
      if (highlighter == null)
        throw new ArgumentNullException("highlighter");

      // Highlighters without a gutter mark are not stored, and RemoveHighlighter skips them the
      // same way.
      if (highlighter.GutterMark == null)
        return; // Ok

      // The duplicate check compares the interface references, so the same highlighter object
      // cannot be added twice.
      if (myHighlighters.FirstOrNull(item => item.Highlighter == highlighter).HasValue)
        throw new InvalidOperationException("Highlighter is already in the list");

      // Only the start position of the snapshot range is kept; the mark is anchored at that single
      // position.
      myHighlighters.Add(new GutterMarkHighlighter(syntaxEditor, highlighter, snapshotRange.StartPosition));

      // With no view registered yet, the mark is only stored and will be shown when a view is
      // added.
      if (myEditorViewMap.ContainsKey(syntaxEditor))
      {
        foreach (IEditorView editorView in myEditorViewMap[syntaxEditor])
        {
          var gutterMargin = editorView.Margins.FirstOrDefault(margin => margin is ActiproEditorViewGutterMargin) as ActiproEditorViewGutterMargin;
          if (gutterMargin != null)
            gutterMargin.AddGutterMark(highlighter, snapshotRange.StartPosition);
        }
      }
    }

    /// <summary>
    /// Occurs when a gutter mark highlighter is hidden.
    /// </summary>
    public void RemoveHighlighter([NotNull] IHighlighter highlighter)
    {
      if (highlighter == null)
        throw new ArgumentNullException("highlighter");

      if (highlighter.GutterMark == null)
        return; // Ok

      // The entries are structs, so a missing highlighter yields the default entry whose Editor is
      // null, which is what the check below detects.
      SyntaxEditor syntaxEditor = myHighlighters.FirstOrDefault(item => item.Highlighter == highlighter).Editor;
      if (syntaxEditor == null)
        throw new InvalidOperationException("Highlighter is not found");
      foreach (IEditorView editorView in myEditorViewMap[syntaxEditor])
      {
        var gutterMargin = editorView.Margins.FirstOrDefault(margin => margin is ActiproEditorViewGutterMargin) as ActiproEditorViewGutterMargin;
        if (gutterMargin != null)
          gutterMargin.RemoveGutterMark(highlighter);
      }
      // The entry is removed only after the views have dropped the mark.
      myHighlighters.RemoveWhere(item => item.Highlighter == highlighter);
    }

    /// <summary>
    /// The default value, with all fields null, stands for "not found" in RemoveHighlighter.
    /// </summary>
    private struct GutterMarkHighlighter
    {
      public readonly SyntaxEditor Editor;
      public readonly IHighlighter Highlighter;
      public readonly TextPosition Position;

      public GutterMarkHighlighter([NotNull] SyntaxEditor editor, [NotNull] IHighlighter highlighter, TextPosition position)
      {
        Editor = editor;
        Highlighter = highlighter;
        Position = position;
      }
    }

    #endregion
  }
}
