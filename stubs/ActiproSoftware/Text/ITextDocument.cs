// Stand-in for Actipro's text document.
namespace ActiproSoftware.Text
{
  public interface ITextDocument
  {
    ITextSnapshot CurrentSnapshot { get; }

    void SetText(string text);
  }
}
