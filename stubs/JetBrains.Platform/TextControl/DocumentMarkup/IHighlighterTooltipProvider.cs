// Stand-in for the platform's provider of the tooltips of a kind of highlighter.
namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IHighlighterTooltipProvider
  {
  }
}
