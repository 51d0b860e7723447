// Stand-in for the platform's row of an options page: its caption, indent, and whether it is enabled and shown.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public class OptionEntity
  {
    public OptionEntity([CanBeNull] string text) { Text = text; }

    [CanBeNull] public string Text { get; }

    public int Indent { get; set; }

    [NotNull] public IProperty<bool> IsEnabledProperty { get; } = new Property<bool>("IsEnabled", true);

    [NotNull] public IProperty<bool> IsVisibleProperty { get; } = new Property<bool>("IsVisible", true);

    [NotNull] public IProperty<bool> GetIsVisibleProperty() => IsVisibleProperty;

    public override string ToString() => Text;
  }
}
