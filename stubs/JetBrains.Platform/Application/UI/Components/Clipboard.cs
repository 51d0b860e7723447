// Stand-in for the platform's clipboard: the text is handed on to the system clipboard through Windows Forms.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Components
{
  [ShellComponent]
  public class Clipboard
  {
    public void SetText([NotNull] string text) => System.Windows.Forms.Clipboard.SetText(text);
  }
}
