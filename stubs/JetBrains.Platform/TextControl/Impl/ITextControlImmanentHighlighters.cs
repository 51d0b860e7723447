// Stand-in for the platform's highlighters that every WinForms text control shows.
namespace JetBrains.TextControl.Impl
{
  public interface ITextControlImmanentHighlighters
  {
  }
}
