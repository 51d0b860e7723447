// Stand-in for the platform's row of an options page that edits a setting: its value follows the setting both ways; a row of choices
// keeps them, shown as radio buttons or a combo box.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public class OptionEntityValue<T> : OptionEntity
  {
    public OptionEntityValue([CanBeNull] string text, [NotNull] IProperty<T> value) : base(text) { Value = value; }

    /// <summary>The edited value, bound to its setting.</summary>
    [NotNull] public IProperty<T> Value { get; }

    [CanBeNull] public IList<RadioOptionPoint> Choices { get; set; }

    public bool IsRadio { get; set; }

    /// <summary>The value of a radio row left unchecked; none when the row has no check box.</summary>
    [CanBeNull] public object OffValue { get; set; }
  }
}
