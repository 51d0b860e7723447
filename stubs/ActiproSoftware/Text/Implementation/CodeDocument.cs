// Stand-in for Actipro's code document: its text as snapshots, and a language.
namespace ActiproSoftware.Text.Implementation
{
  public class CodeDocument : ICodeDocument
  {
    public CodeDocument() { CurrentSnapshot = new TextSnapshot(this, ""); }

    public ISyntaxLanguage Language { get; set; }

    public ITextSnapshot CurrentSnapshot { get; private set; }

    public bool IsReadOnly { get; set; }

    public Utility.PropertyDictionary Properties { get; } = new Utility.PropertyDictionary();

    public void SetText(string text) => CurrentSnapshot = new TextSnapshot(this, text ?? "");
  }
}
