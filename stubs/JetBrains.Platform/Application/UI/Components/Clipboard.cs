// Stand-in for the platform's clipboard: the text set last; no system clipboard is reached from here.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Components
{
  [ShellComponent]
  public class Clipboard
  {
    [CanBeNull] public string Text { get; private set; }

    public void SetText([NotNull] string text) => Text = text;
  }
}
