// Stand-in for the platform's keeper of the markup of each document.
using JetBrains.DocumentModel;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IDocumentMarkupManager
  {
    IDocumentMarkup GetMarkupModel(IDocument document);
  }
}
