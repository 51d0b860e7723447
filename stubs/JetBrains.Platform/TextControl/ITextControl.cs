// Stand-in for the platform's text control: an editor of a document.
namespace JetBrains.TextControl
{
  public interface ITextControl
  {
    ITextControlWindow Window { get; }
  }
}
