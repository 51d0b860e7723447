// Stand-in for the platform's customization of highlighters' looks (none here).
using JetBrains.Application;

namespace JetBrains.TextControl.DocumentMarkup
{
  [ShellComponent]
  public class HighlighterCustomization : IHighlighterCustomization
  {
  }
}
