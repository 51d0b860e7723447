/*
 * Sets the six parameter-info colours of a ColorTheme from dotPeek's selected theme. It keeps
 * DotPeekThemingConfig's CurrentTheme property. On each FillColorTheme call it lets the base
 * filler populate the theme first, then writes a palette chosen by the property's value at that
 * moment: Dark, Light, or a default for anything else.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.DataFlow;
using JetBrains.UI.Components.Theming;
using JetBrains.Util.Media;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
  public class DotPeekParameterInfoThemeColorFiller : ParameterInfoThemeColorFiller
  {
    /// <summary>
    /// Read on every fill rather than cached, so a later theme change applies the next time the
    /// theme is filled.
    /// </summary>
    private readonly IProperty<Application.UI.Theming.Theme> myCurrentTheme;

    public DotPeekParameterInfoThemeColorFiller(DotPeekThemingConfig themingConfig)
    {
      myCurrentTheme = themingConfig.CurrentTheme;
    }

    public override void FillColorTheme(ColorTheme theme)
    {
      // Base values come first so the entries below replace them.
      base.FillColorTheme(theme);

      switch (myCurrentTheme.Value)
      {
        case Application.UI.Theming.Theme.Dark:
          // In Dark the active background (63, 63, 70) is lighter than the inactive one (27, 27,
          // 28).
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveBackground, JetRgbaColor.FromArgb(255, 27, 27, 28));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveForeground, JetRgbaColor.FromArgb(255, 241, 241, 241));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveBackground, JetRgbaColor.FromArgb(255, 63, 63, 70));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveForeground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoSeparator, JetRgbaColor.FromArgb(255, 51, 51, 55));
          // Dark is the only branch that gives the dotted-block foreground an opaque colour.
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoDottedBlockForeground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          break;

        case Application.UI.Theming.Theme.Light:
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveBackground, JetRgbaColor.FromArgb(255, 246, 246, 246));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveForeground, JetRgbaColor.FromArgb(255, 30, 30, 30));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveBackground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveForeground, JetRgbaColor.FromArgb(255, 30, 30, 30));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoSeparator, JetRgbaColor.FromArgb(255, 204, 206, 219));
          // An alpha of 0 makes this colour fully transparent; the default branch does the same,
          // so the dotted-block foreground is invisible outside Dark.
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoDottedBlockForeground, JetRgbaColor.FromArgb(0, 0, 0, 0));
          break;

        default:
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveBackground, JetRgbaColor.FromArgb(255, 239, 239, 239));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoInactiveForeground, JetRgbaColor.FromArgb(255, 0, 0, 0));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveBackground, JetRgbaColor.FromArgb(255, 252, 252, 252));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoActiveForeground, JetRgbaColor.FromArgb(255, 0, 0, 0));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoSeparator, JetRgbaColor.FromArgb(255, 155, 167, 183));
          theme.SetColor(ParameterInfoThemeColor.ParameterInfoDottedBlockForeground, JetRgbaColor.FromArgb(0, 0, 0, 0));
          break;
      }
    }
  }
}
