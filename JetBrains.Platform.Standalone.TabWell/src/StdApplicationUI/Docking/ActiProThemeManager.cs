/*
 * Builds an implicit WPF style for the Actipro DockSite whose background binds to a live theme
 * color, then merges that style into the platform resources under the given lifetime.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.UI.Components.Theming;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.UI.Wpf;
using JetBrains.UI.Wpf.Converters;
using JetBrains.Util;
using System.Windows;
using System.Windows.Data;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  /// <summary>
  /// Updates the Actipro dock site background according to changes in the theme
  /// </summary>
  [ShellComponent]
  public class ActiProThemeManager
  {
    public ActiProThemeManager([NotNull] Lifetime lifetime, [NotNull] IColorThemeManager themeManager, [NotNull] PlatformResourceDictionary platformResourceDictionary)
    {
      var dockSiteBackground = themeManager.CreateLiveColor(lifetime, ThemeColor.ActiProDockSiteBackground);
      // nameof yields only the last identifier, so this builds the binding path "Value.WpfColor".
      var dockSiteBackgroundPath = nameof(dockSiteBackground.Value) + "." + nameof(dockSiteBackground.Value.WpfColor);
      
      // BasedOn keeps the application's existing DockSite style; only the background setter is
      // layered on top.
      var style = new Style(typeof(DockSite))
      {
        BasedOn = (Style)System.Windows.Application.Current.FindResource(typeof(DockSite))
      };
      // Background takes a Brush, so the converter turns the bound color into one.
      style.Setters.Add(new Setter(DockSite.BackgroundProperty, new Binding
      {
        Source = dockSiteBackground,
        Path = new PropertyPath(dockSiteBackgroundPath),
        Converter = new ColorToBrushConverter()
      }));

      // Keying by the type makes the style implicit for every DockSite.
      var newResources = new ResourceDictionary
      {
        { typeof(DockSite), style }
      };

      platformResourceDictionary.PlatformResources.MergedDictionaries.Add(lifetime, newResources);
    }
  }
}
