// Stand-in for the platform's highlighting of what an identifier matcher matches, in the elements that the predicates choose.
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Text;

namespace JetBrains.UI.TextHighlighting
{
  public class IdentifierMatcherHighlightingProvider
  {
    public IdentifierMatcherHighlightingProvider([NotNull] IdentifierMatcher matcher, [NotNull] Func<DependencyObject, bool> isTextElement, [NotNull] Func<DependencyObject, bool> isContainer) { }
  }
}
