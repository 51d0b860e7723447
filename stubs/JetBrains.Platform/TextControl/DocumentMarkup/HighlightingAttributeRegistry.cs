// Stand-in for the platform's registry of named highlighting attributes (none registered here).
using JetBrains.Application;

namespace JetBrains.TextControl.DocumentMarkup
{
  [ShellComponent]
  public class HighlightingAttributeRegistry : IHighlightingAttributeRegistry
  {
  }
}
