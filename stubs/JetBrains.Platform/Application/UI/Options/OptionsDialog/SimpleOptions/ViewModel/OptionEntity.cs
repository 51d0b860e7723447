// Stand-in for the platform's row of an options page: its caption, indent, and whether it is enabled and shown; a header, a button's command
// or a view model that a view of its own shows.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public class OptionEntity
  {
    public OptionEntity([CanBeNull] string text) { Text = text; }

    [CanBeNull] public string Text { get; }

    public int Indent { get; set; }

    public bool IsHeader { get; set; }

    [CanBeNull] public System.Windows.Input.ICommand Command { get; set; }

    [CanBeNull] public object Automation { get; set; }

    [NotNull] public IProperty<bool> IsEnabledProperty { get; } = new Property<bool>("IsEnabled", true);

    [NotNull] public IProperty<bool> IsVisibleProperty { get; } = new Property<bool>("IsVisible", true);

    [NotNull] public IProperty<bool> GetIsVisibleProperty() => IsVisibleProperty;

    public override string ToString() => Text;
  }
}
