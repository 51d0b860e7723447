// Stand-in for the platform's highlighter of the text that a provider marks in the elements under a root.
using JetBrains.Annotations;
using JetBrains.DataFlow;
using System.Windows;

namespace JetBrains.UI.TextHighlighting
{
  public class TextHighlighter
  {
    public TextHighlighter([NotNull] Lifetime lifetime, [NotNull] FrameworkElement root) { }

    public TextHighlighter([NotNull] FrameworkElement root) { }

    public void Highlight([NotNull] IdentifierMatcherHighlightingProvider provider) { }

    public void Undo() { }
  }
}
