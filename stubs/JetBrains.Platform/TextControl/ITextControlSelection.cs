// Stand-in for the platform's selection of a text control.
namespace JetBrains.TextControl
{
  public interface ITextControlSelection
  {
  }
}
