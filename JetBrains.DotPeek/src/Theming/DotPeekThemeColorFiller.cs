/*
 * Fills a colour theme from the theme chosen in the theming config, using the base class's Vs12
 * colour sets.
 */
using JetBrains.Application;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Theming;
using JetBrains.Standalone.Shell.Components.Theming;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent]
  public class DotPeekThemeColorFiller : StandaloneThemeColorFiller
  {
    private readonly DotPeekThemingConfig myThemingConfig;

    public DotPeekThemeColorFiller(DotPeekThemingConfig themingConfig)
    {
      myThemingConfig = themingConfig;
    }

    public override void FillColorTheme(ColorTheme theme)
    {
      switch (myThemingConfig.CurrentTheme.Value)
      {
        case Theme.Blue:
          SetThemeVs12Blue(theme);
          break;
        case Theme.Light:
          SetThemeVs12Light(theme);
          break;
        case Theme.Dark:
          SetThemeVs12Dark(theme);
          break;
        // Any other theme value falls back to the Blue set, which is also the default of the
        // ColorTheme setting.
        default:
          SetThemeVs12Blue(theme);
          break;
      }
    }
  }
}
