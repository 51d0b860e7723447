// Stand-in for the platform's kinds of binding of an option row to a setting.
namespace JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel
{
  public enum BindingStyle
  {
    IsEnabled,
    IsEnabledProperty,
    IsVisible
  }
}
