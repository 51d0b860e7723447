// Stand-in for the platform's document: a text held in memory.
namespace JetBrains.DocumentModel.Impl
{
  public class DocumentImpl : IDocument
  {
    private readonly string myText;

    public DocumentImpl(string text) { myText = text; }

    public string GetText() => myText;

    public int GetTextLength() => myText.Length;

    public string Moniker => "Document " + GetHashCode();
  }
}
