// Stand-in for the platform's rich text: a text with a style.
using JetBrains.Annotations;

namespace JetBrains.UI.RichText
{
  public class RichText
  {
    public RichText([NotNull] string text) : this(text, TextStyle.Default) { }

    public RichText([NotNull] string text, [NotNull] TextStyle style)
    {
      Text = text;
      Style = style;
    }

    [NotNull] public string Text { get; private set; }
    [NotNull] public TextStyle Style { get; private set; }

    /// <summary>Gives the whole text the style.</summary>
    [NotNull]
    public RichText SetStyle([NotNull] TextStyle style)
    {
      Style = style;
      return this;
    }

    /// <summary>Puts the text before this one, in this one's style.</summary>
    [NotNull]
    public RichText Prepend([NotNull] string text)
    {
      Text = text + Text;
      return this;
    }

    /// <summary>Puts the text after this one; the stand-in keeps one style for the whole text.</summary>
    [NotNull]
    public RichText Append([NotNull] string text, [NotNull] TextStyle style)
    {
      Text = Text + text;
      return this;
    }

    public static implicit operator RichText(string text) => text == null ? null : new RichText(text);

    public override string ToString() => Text;

    /// <summary>The text; with formatting, as the platform would mark its styles (plain here).</summary>
    [NotNull] public string ToString(bool withFormatting) => Text;
  }
}
