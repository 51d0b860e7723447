using ActiproSoftware.Text;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.QuickInfo
{
  /// <summary>
  /// The hint shown over a range of the editor: the tooltips of the highlighters there, one per line.
  /// </summary>
  public class SyntaxEditorHint
  {
    public SyntaxEditorHint(TextRange range, [NotNull] string text)
    {
      Range = range;
      Text = text;
    }

    public TextRange Range { get; private set; }

    [NotNull]
    public string Text { get; private set; }
  }
}
