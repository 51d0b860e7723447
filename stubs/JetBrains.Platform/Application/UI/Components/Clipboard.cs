// Stand-in for the platform's clipboard: the text is handed on to the system clipboard through Windows Forms.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Components
{
  public class Clipboard
  {
    public void SetText([NotNull] string text) => System.Windows.Forms.Clipboard.SetText(text);
  }
}

namespace JetBrains.UI
{
  /// <summary>
  /// The clipboard under the name that the text control's makers give it: the one component that callers of either name get.
  /// </summary>
  [JetBrains.Application.ShellComponent]
  public class Clipboard : JetBrains.Application.UI.Components.Clipboard
  {
  }
}
