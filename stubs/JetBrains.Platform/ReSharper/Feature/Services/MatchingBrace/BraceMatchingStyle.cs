// Stand-in for the platform's ways of highlighting a matching delimiter.
namespace JetBrains.ReSharper.Feature.Services.MatchingBrace
{
  public enum BraceMatchingStyle
  {
    FontStyle,
    Rectangle,
    /// <summary>The earlier names of FontStyle and Rectangle.</summary>
    Color = FontStyle,
    Outline = Rectangle
  }
}
