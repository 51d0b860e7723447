// Stand-in for the platform's row of an options page that edits a setting: its value follows the setting both ways.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public class OptionEntityValue<T> : OptionEntity
  {
    public OptionEntityValue([CanBeNull] string text, [NotNull] IProperty<T> value) : base(text) { Value = value; }

    /// <summary>The edited value, bound to its setting.</summary>
    [NotNull] public IProperty<T> Value { get; }
  }
}
