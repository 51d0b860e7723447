using JetBrains.Application.UI.Components.Theming;
using JetBrains.Util.Media;

namespace JetBrains.Standalone.Shell.Components.Theming
{
  /// <summary>
  /// Base of the product's colour filler: the Visual Studio 2012 palettes for the shell's own
  /// surfaces; the product picks one of them from its theme setting.
  /// </summary>
  public abstract class StandaloneThemeColorFiller : IThemeColorFiller
  {
    public abstract void FillColorTheme(ColorTheme theme);

    protected static void SetThemeVs12Blue(ColorTheme theme)
    {
      SetColors(theme, JetRgbaColor.FromArgb(255, 41, 57, 85), JetRgbaColor.FromArgb(255, 255, 255, 255), JetRgbaColor.FromArgb(255, 255, 255, 255));
    }

    protected static void SetThemeVs12Light(ColorTheme theme)
    {
      SetColors(theme, JetRgbaColor.FromArgb(255, 239, 239, 242), JetRgbaColor.FromArgb(255, 30, 30, 30), JetRgbaColor.FromArgb(255, 245, 245, 245));
    }

    protected static void SetThemeVs12Dark(ColorTheme theme)
    {
      SetColors(theme, JetRgbaColor.FromArgb(255, 45, 45, 48), JetRgbaColor.FromArgb(255, 241, 241, 241), JetRgbaColor.FromArgb(255, 37, 37, 38));
    }

    private static void SetColors(ColorTheme theme, JetRgbaColor background, JetRgbaColor foreground, JetRgbaColor toolWindowBackground)
    {
      theme.SetColor(StandaloneThemeColor.EnvironmentBackground, background);
      theme.SetColor(StandaloneThemeColor.EnvironmentForeground, foreground);
      theme.SetColor(StandaloneThemeColor.ToolWindowBackground, toolWindowBackground);
      // The tab well's dock site, between the docked windows, takes the environment's background.
      theme.SetColor(JetBrains.UI.Components.Theming.ThemeColor.ActiProDockSiteBackground, background);
    }
  }
}
