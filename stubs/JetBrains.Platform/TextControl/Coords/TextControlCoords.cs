// Stand-in for the platform's coordinates of a text control, made through its conversion.
using JetBrains.DocumentModel;

namespace JetBrains.TextControl.Coords
{
  public class TextControlCoords : ITextControlCoords
  {
    private readonly ITextControlCoordinateConversion myConversion;

    public TextControlCoords(ITextControlCoordinateConversion conversion)
    {
      myConversion = conversion;
    }

    public TextControlPos FromDocLineColumn(DocumentCoords coords)
      => myConversion.FromDocOffset(myConversion.TextControl.Document.GetOffsetByCoords(coords));
  }
}
