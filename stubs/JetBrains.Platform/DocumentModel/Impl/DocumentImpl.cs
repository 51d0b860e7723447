// Stand-in for the platform's document: a text held in memory, which its document manager replaces.
namespace JetBrains.DocumentModel.Impl
{
  public class DocumentImpl : IDocument
  {
    private string myText;

    public DocumentImpl(string text) { myText = text; }

    public string GetText() => myText;

    internal void SetText(string text) { myText = text; }

    public int GetTextLength() => myText.Length;

    public string Moniker => "Document " + GetHashCode();
  }
}
