// Stand-in for the platform's marker of a typed integer that counts the visual lines of a text control.
namespace JetBrains.TextControl
{
  public struct TextControlLine
  {
  }
}
