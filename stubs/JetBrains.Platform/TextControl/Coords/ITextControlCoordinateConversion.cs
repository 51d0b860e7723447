// Stand-in for the platform's conversion of document offsets to positions of one text control.
namespace JetBrains.TextControl.Coords
{
  public interface ITextControlCoordinateConversion
  {
    ITextControl TextControl { get; }

    TextControlPos FromDocOffset(int docOffset);
  }
}
