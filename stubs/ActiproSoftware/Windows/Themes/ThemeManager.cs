// Stand-in for Actipro's theme manager: the application theme name and the per-element theme.
using System.Windows;

namespace ActiproSoftware.Windows.Themes
{
  public static class ThemeManager
  {
    public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached("Theme", typeof(string), typeof(ThemeManager));
    public static readonly DependencyProperty AreNativeThemesEnabledProperty = DependencyProperty.RegisterAttached("AreNativeThemesEnabled", typeof(bool), typeof(ThemeManager));

    public static string CurrentTheme { get; set; }

    public static bool AreNativeThemesEnabled { get; set; }

    public static void SetTheme(DependencyObject obj, string value) => obj.SetValue(ThemeProperty, value);

    public static void SetAreNativeThemesEnabled(DependencyObject obj, bool value) => obj.SetValue(AreNativeThemesEnabledProperty, value);
  }
}
