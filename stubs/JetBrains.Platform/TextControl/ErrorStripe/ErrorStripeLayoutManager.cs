// Stand-in for the platform's error-stripe layout manager: the layouts that the product offers.
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.TextControl.ErrorStripe
{
  public abstract class ErrorStripeLayoutManager
  {
    protected ErrorStripeLayoutManager(Lifetime lifetime, SettingsStore settingsStore)
    {
    }

    public abstract ErrorStripeLayout AvailableLayouts { get; }
  }
}
