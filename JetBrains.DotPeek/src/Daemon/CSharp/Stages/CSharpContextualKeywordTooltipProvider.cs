/*
 * Tooltip provider tied to the contextual keyword highlight. Every query says not to show a
 * tooltip and returns null or an empty rich text block, so hovering a highlighted keyword in the
 * editor or on the error stripe shows nothing.
 */
using JetBrains.ProjectModel;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [SolutionComponent]
  internal class CSharpContextualKeywordTooltipProvider : IHighlighterTooltipProvider
  {
    public bool ShouldShowTooltip(IHighlighter highlighter) => false;

    public string GetTooltip(IHighlighter highlighter) => (string) null;

    public bool ShouldShowRichTooltip(IHighlighter highlighter) => false;

    public RichTextBlock GetRichTooltip(IHighlighter highlighter) => new RichTextBlock();

    public bool ShouldShowTooltipForErrorStripe(IHighlighter highlighter) => false;

    public string GetTooltipForErrorStripe(IHighlighter highlighter) => (string) null;
  }
}
