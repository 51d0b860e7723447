// Stand-in for the platform's kinds of highlighter effect.
namespace JetBrains.TextControl.DocumentMarkup
{
  public enum EffectType
  {
    NONE,
    BORDER,
    WAVE,
    SOLID_UNDERLINE,
    DOTTED_UNDERLINE,
    STRONG_TEXT_COLOR,
    HIGHLIGHTED_REGION,
    TEXT,
    GUTTER_MARK,
    ERROR_STRIPE_MARK
  }
}
