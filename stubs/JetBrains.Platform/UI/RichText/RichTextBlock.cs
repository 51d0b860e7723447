// Stand-in for the platform's block of rich text (paragraphs of styled text).
namespace JetBrains.UI.RichText
{
  public class RichTextBlock
  {
  }
}
