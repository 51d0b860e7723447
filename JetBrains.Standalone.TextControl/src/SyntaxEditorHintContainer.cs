/*
 * Answers hover hint requests from the Actipro editor using the highlighters of a document. The
 * Actipro position is converted into a document range, the highlighters over that range are
 * collected, and their tooltips are joined into one hint whose range is the overlap of their
 * ranges. GetHint always runs the lookup under the shell read lock: inline when it is already
 * inside a guarded execution on the dispatcher thread, and through ReentrancyGuard.Execute
 * otherwise.
 */
using System;
using System.Text;
using ActiproSoftware.Text;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DocumentModel;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.TextControl;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.Util;
using TextRange = JetBrains.Util.TextRange;

namespace JetBrains.Standalone.TextControl
{
  /// <summary>
  /// Hint provider component based on the IHighlighters in the IHighlighterContainer
  /// </summary>
  public class SyntaxEditorHintContainer : ISyntaxEditorHintContainer
  {
    private readonly IShellLocks myLocks;
    private readonly IDocument myDocument;
    private readonly IRangeableContainer<IHighlighter> myHighlighterContainer;

    public SyntaxEditorHintContainer([NotNull] IShellLocks locks, [NotNull] IDocument document, [NotNull] IRangeableContainer<IHighlighter> highlighterContainer)
    {
      if (locks == null)
        throw new ArgumentNullException("locks");
      if (document == null)
        throw new ArgumentNullException("document");
      if (highlighterContainer == null)
        throw new ArgumentNullException("highlighterContainer");

      myLocks = locks;
      myDocument = document;
      myHighlighterContainer = highlighterContainer;
    }

    public SyntaxEditorHint GetHint(TextPosition actiproTextPosition, ITextSnapshot actiproSnapshot)
    {
      SyntaxEditorHint hint = null;
      if (myLocks.ReentrancyGuard.Dispatcher.CheckAccess() && myLocks.ReentrancyGuard.IsExecuting) // We should avoid using the dispatcher thread recursively (TW-1005)
      {
        using (myLocks.UsingReadLock())
          return GetHintUngarded(actiproTextPosition, actiproSnapshot);
      }
      // The result leaves the guarded action through the captured hint variable.
      myLocks.ReentrancyGuard.Execute("SyntaxEditorHintContainer.GetHint", () =>
        {
          using (myLocks.UsingReadLock())
            hint = GetHintUngarded(actiproTextPosition, actiproSnapshot);
        });
      return hint;
    }

    private SyntaxEditorHint GetHintUngarded(TextPosition actiProTextPosition, ITextSnapshot actiproSnapshot)
    {
      // The position is converted into a range in myDocument coordinates, which is then used to
      // query the highlighters.
      var invocationTextRange = ActiProTextCoordinateConversionHelper.ToDocumentTextRange(actiProTextPosition, actiproSnapshot, myDocument);
      var allHighlighters = myHighlighterContainer.GetAllOverRange(invocationTextRange);

      bool emptyHint = true;
      TextRange hintRange = new TextRange();
      StringBuilder hintTip = null;

      foreach (var highlighter in allHighlighters)
      {
        // A highlighter with a null or empty tooltip adds neither text nor range to the hint.
        if (string.IsNullOrEmpty(highlighter.ToolTip)) 
          continue;

        // The first highlighter with a tooltip sets the range; each later one narrows it.
        if (emptyHint)
        {
          hintRange = highlighter.Range;
          hintTip = new StringBuilder(highlighter.ToolTip);
          emptyHint = false;
        }
        else
        {
          // Tooltips are separated by a line break in enumeration order, and the range shrinks to
          // the overlap, e.g. [10,20) and [15,30) give [15,20).
          hintRange = GetIntersectionRange(hintRange, highlighter.Range);
          hintTip.AppendLine();
          hintTip.Append(highlighter.ToolTip);
        }
      }

      // Null means no highlighter over the position had a tooltip.
      if (emptyHint)
        return null;

      var actiproTextRange = ActiProTextCoordinateConversionHelper.ToActiproTextRange(hintRange, myDocument, actiproSnapshot);
      return new SyntaxEditorHint(actiproTextRange, hintTip.ToString());
    }

    private TextRange GetIntersectionRange(TextRange firstRange, TextRange secondRange)
    {
      // Takes the larger start and the smaller end; for [10,20) and [15,30) this gives 15 and 20.
      int start = firstRange.StartOffset > secondRange.StartOffset ?
        firstRange.StartOffset : secondRange.StartOffset;
      int end = firstRange.EndOffset < secondRange.EndOffset ?
        firstRange.EndOffset : secondRange.EndOffset;

      return new TextRange(start, end);
    }
  }
}
