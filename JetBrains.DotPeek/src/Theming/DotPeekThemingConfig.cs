/*
 * Exposes the theming settings as live properties read application-wide from the settings store.
 * Each property is bound for the given lifetime, so readers such as the theme colour filler always
 * see the current value. The setters are private, so the properties are only assigned in the
 * constructor.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Theming;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent]
  public class DotPeekThemingConfig : IApplicationThemingConfig
  {
    public DotPeekThemingConfig([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
    {
      if (lifetime == null)
        throw new ArgumentNullException(nameof(lifetime));
      if (settingsStore == null)
        throw new ArgumentNullException(nameof(settingsStore));
      // All three properties read from this single application-wide live binding.
      var contextBoundSettingsStoreLive = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
      CurrentTheme =
        contextBoundSettingsStoreLive.GetValueProperty<DotPeekThemeSettings, Theme>(lifetime,
          x => x.ColorTheme);
      SyncToVsTheme =
        contextBoundSettingsStoreLive.GetValueProperty<DotPeekThemeSettings, bool>(lifetime,
          x => x.SyncToVsTheme);
      UseMainWindowChrome =
        contextBoundSettingsStoreLive.GetValueProperty<DotPeekThemeSettings, bool>(lifetime,
          x => x.UseMainWindowChrome);
    }

    public IProperty<Theme> CurrentTheme { get; private set; }
    public IProperty<bool> SyncToVsTheme { get; private set; }
    public IProperty<bool> UseMainWindowChrome { get; private set; }
  }
}
