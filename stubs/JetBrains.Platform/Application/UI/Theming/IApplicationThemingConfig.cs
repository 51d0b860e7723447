// Stand-in for the platform's theming configuration of an application: the chosen theme and two switches, as live properties.
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Theming
{
  public interface IApplicationThemingConfig
  {
    IProperty<Theme> CurrentTheme { get; }
    IProperty<bool> SyncToVsTheme { get; }
    IProperty<bool> UseMainWindowChrome { get; }
  }
}
