/*
 * Exposes the three theme settings as live properties bound application-wide, so readers such as
 * the color filler see changes without going back to the store. The binding and the properties
 * last for the lifetime given to the constructor.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Theming;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent]
  public class DotPeekThemingConfig : IApplicationThemingConfig
  {
    public IProperty<Theme> CurrentTheme { get; }
    public IProperty<bool> SyncToVsTheme { get; }
    public IProperty<bool> UseMainWindowChrome { get; }

    public DotPeekThemingConfig(Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
    {
      if (settingsStore == null) throw new ArgumentNullException("settingsStore");

      // ApplicationWide binds the settings at the application level rather than to any one
      // solution.
      var settings = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);

      CurrentTheme = settings.GetValueProperty(lifetime, (DotPeekThemeSettings x) => x.ColorTheme);
      SyncToVsTheme = settings.GetValueProperty(lifetime, (DotPeekThemeSettings x) => x.SyncToVsTheme);
      UseMainWindowChrome = settings.GetValueProperty(lifetime, (DotPeekThemeSettings x) => x.UseMainWindowChrome);
    }
  }
}
