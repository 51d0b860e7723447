/*
 * Records one contextual keyword highlight: the text attribute to paint it with and its document
 * range, and it always reports itself valid. The tooltip text is empty, and the provider named in
 * the attribute also suppresses tooltips, so the highlight only changes colouring. Because overlap
 * resolution is off, it can coexist with other identifier highlights.
 */
using JetBrains.DocumentModel;
using JetBrains.ReSharper.Daemon;
using JetBrains.ReSharper.Feature.Services.Daemon;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [DaemonTooltipProvider(typeof (CSharpContextualKeywordTooltipProvider))]
  [StaticSeverityHighlighting(Severity.INFO, "IdentifierHighlightings", OverlapResolve = OverlapResolveKind.NONE, ShowToolTipInStatusBar = false)]
  internal sealed class CSharpContextualKeywordHighlighting : ICustomAttributeIdHighlighting, IHighlighting
  {
    private readonly string myAtributeId;
    private readonly DocumentRange myRange;

    public CSharpContextualKeywordHighlighting(string attributeId, DocumentRange range)
    {
      this.myAtributeId = attributeId;
      this.myRange = range;
    }

    public string ToolTip => string.Empty;

    public string ErrorStripeToolTip => this.ToolTip;

    public string AttributeId => this.myAtributeId;

    public bool IsValid() => true;

    public DocumentRange CalculateRange() => this.myRange;
  }
}
