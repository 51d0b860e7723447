// Stand-in for the platform's range of a document.
namespace JetBrains.DocumentModel
{
  public struct DocumentRange
  {
  }
}
