// Stand-in for the platform's sides of a delimiter at which its match is highlighted.
namespace JetBrains.ReSharper.Feature.Services.MatchingBrace
{
  public enum BraceMatchingPosition
  {
    None,
    External,
    Both,
    /// <summary>The earlier name of External.</summary>
    Outer = External
  }
}
