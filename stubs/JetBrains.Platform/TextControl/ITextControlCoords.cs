// Stand-in for the platform's coordinate conversions of a text control.
using JetBrains.DocumentModel;

namespace JetBrains.TextControl
{
  public interface ITextControlCoords
  {
    TextControlPos FromDocLineColumn(DocumentCoords coords);
  }
}
