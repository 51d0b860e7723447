// Stand-in for Actipro's text document.
namespace ActiproSoftware.Text
{
  public interface ITextDocument
  {
    ITextSnapshot CurrentSnapshot { get; }

    void SetText(string text);

    bool IsReadOnly { get; set; }

    /// <summary>What the document's users keep on it, by key.</summary>
    Utility.PropertyDictionary Properties { get; }
  }
}
