// Stand-in for the platform's text document.
namespace JetBrains.DocumentModel
{
  public interface IDocument
  {
    string GetText();

    int GetTextLength();

    /// <summary>The name of the document in logs.</summary>
    string Moniker { get; }
  }
}
