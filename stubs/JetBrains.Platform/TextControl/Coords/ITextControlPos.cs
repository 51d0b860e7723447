// Stand-in for the platform's position in a text control (here a line the gutter was clicked at).
using System.Drawing;

namespace JetBrains.TextControl.Coords
{
  public interface ITextControlPos
  {
    ITextControl TextControl { get; }

    /// <summary>The position's rectangle on screen, in pixels.</summary>
    Rectangle ToScreen();
  }
}
