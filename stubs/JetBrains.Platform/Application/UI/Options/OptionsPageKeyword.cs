// Stand-in for the platform's search keyword of an options page.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Options
{
  public class OptionsPageKeyword
  {
    public OptionsPageKeyword([CanBeNull] string text) { Text = text; }

    [CanBeNull] public string Text { get; }
  }
}
