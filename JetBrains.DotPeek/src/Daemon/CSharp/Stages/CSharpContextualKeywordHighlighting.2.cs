/*
 * Defines an info-level highlighting for contextual keywords, with a caller-chosen attribute id
 * and a fixed document range, together with a tooltip provider that suppresses tooltips. The
 * attributes place it in the identifier highlighting group, with no overlap resolution and no
 * status-bar tooltip. Its own tooltip text is empty.
 */
namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  using JetBrains.Application.Parts;
  using JetBrains.DocumentModel;
  using JetBrains.ProjectModel;
  using JetBrains.ReSharper.Daemon;
  using JetBrains.ReSharper.Feature.Services.Daemon;
  using JetBrains.TextControl.DocumentMarkup;
  using JetBrains.UI.RichText;

  [DaemonTooltipProvider(typeof(CSharpContextualKeywordTooltipProvider))]
  [StaticSeverityHighlighting(Severity.INFO,
    typeof(HighlightingGroupIds.IdentifierHighlightings), OverlapResolve = OverlapResolveKind.NONE,
    ShowToolTipInStatusBar = false)]
  internal sealed class CSharpContextualKeywordHighlighting : ICustomAttributeIdHighlighting
  {
    /// <summary>
    /// The text attribute id supplied by the creator; AttributeId returns it unchanged.
    /// </summary>
    private readonly string myAtributeId;
    private readonly DocumentRange myRange;

    public CSharpContextualKeywordHighlighting(string attributeId, DocumentRange range)
    {
      myAtributeId = attributeId;
      myRange = range;
    }

    public string ToolTip => string.Empty;
    public string ErrorStripeToolTip => ToolTip;
    public string AttributeId => myAtributeId;
    /// <summary>
    /// Returns true unconditionally, and CalculateRange returns the stored range as given, without
    /// checking it against the document.
    /// </summary>
    public bool IsValid() => true;

    public DocumentRange CalculateRange()
    {
      return myRange;
    }
  }

  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  internal class CSharpContextualKeywordTooltipProvider : IHighlighterTooltipProvider
  {
    /// <summary>
    /// Together with ShouldShowTooltip returning false, highlighters that use this provider never
    /// get tooltip content.
    /// </summary>
    RichTextBlock IHighlighterTooltipProvider.TryGetTooltip(IHighlighter highlighter, HighlighterTooltipKind where)
    {
      return null;
    }

    bool IHighlighterTooltipProvider.ShouldShowTooltip(IHighlighter highlighter, HighlighterTooltipKind where)
    {
      return false;
    }
  }
}
