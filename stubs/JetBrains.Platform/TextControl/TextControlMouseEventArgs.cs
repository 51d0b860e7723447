// Stand-in for the platform's mouse event over a text control.
using JetBrains.Annotations;

namespace JetBrains.TextControl
{
  public class TextControlMouseEventArgs
  {
    public TextControlMouseEventArgs([NotNull] ITextControl textControl) { TextControl = textControl; }

    [NotNull] public ITextControl TextControl { get; }

    /// <summary>The stand-in knows no pointer: it reports none over the text control.</summary>
    [CanBeNull]
    public static TextControlMouseEventArgs FromCurrentPositionAndStateIfOverTextControl([NotNull] ITextControl textControl) => null;
  }
}
