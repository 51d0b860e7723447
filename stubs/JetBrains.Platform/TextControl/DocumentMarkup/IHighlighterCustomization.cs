// Stand-in for the platform's customization of highlighters' looks.
namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IHighlighterCustomization
  {
  }
}
