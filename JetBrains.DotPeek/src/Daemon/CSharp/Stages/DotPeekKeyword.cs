/*
 * Registers a highlighter that draws keywords as blue text, with a different blue for dark themes,
 * on the additional syntax layer.
 */
using JetBrains.TextControl.DocumentMarkup;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [RegisterHighlighter(Id,
    GroupId = "#RIDER_UNSUPPORTED#",
    Layer = HighlighterLayer.ADDITIONAL_SYNTAX,
    EffectType = EffectType.TEXT,
    ForegroundColor = "Blue",
    DarkForegroundColor = "#569CD6")]
  public static class DotPeekKeyword
  {
    public const string Id = "DotPeek keyword";
  }
}
