// Stand-in for the platform's keyboard shortcut of an action, kept as its text ("Control+Alt+S").
using JetBrains.Annotations;

namespace JetBrains.Application.UI.ActionsRevised.Shortcuts
{
  public sealed class ActionShortcut
  {
    public ActionShortcut([NotNull] string text) { Text = text; }

    [NotNull] public string Text { get; }

    public override bool Equals(object obj) => obj is ActionShortcut other && other.Text == Text;
    public override int GetHashCode() => Text.GetHashCode();
    public override string ToString() => Text;
  }
}
