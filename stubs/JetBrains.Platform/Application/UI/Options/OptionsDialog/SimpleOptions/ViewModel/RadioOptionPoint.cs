// Stand-in for the platform's choice of a radio row: a value and its caption.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public class RadioOptionPoint
  {
    public RadioOptionPoint([NotNull] object value, [NotNull] string text)
    {
      Value = value;
      Text = text;
    }

    [NotNull] public object Value { get; }
    [NotNull] public string Text { get; }
  }
}
