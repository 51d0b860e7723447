// Stand-in for the platform's scrolling of a text control.
namespace JetBrains.TextControl
{
  public interface ITextControlScrolling
  {
  }
}
