// Stand-in for the platform's layers that highlighters are painted on, lowest first.
namespace JetBrains.TextControl.DocumentMarkup
{
  public static class HighlighterLayer
  {
    public const int ADDITIONAL_SYNTAX = 1;
  }
}
