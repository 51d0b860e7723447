/*
 * Fills the color theme from the dotPeek theme setting, read at each FillColorTheme call. Dark and
 * Light map to their VS12 palettes, and any other value, including the Blue default, falls to the
 * blue palette.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.Application.UI.Theming;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Standalone.Shell.Components.Theming;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent]
  public class DotPeekThemeColorFiller : StandaloneThemeColorFiller
  {
    /// <summary>
    /// The live property from the theming config, so each fill sees the current setting.
    /// </summary>
    private readonly IProperty<Theme> myCurrentTheme;

    public DotPeekThemeColorFiller(DotPeekThemingConfig themingConfig)
    {
      myCurrentTheme = themingConfig.CurrentTheme;
    }
      
    public override void FillColorTheme(ColorTheme theme)
    {
      switch (myCurrentTheme.Value)
      {
        case Theme.Dark:
          SetThemeVs12Dark(theme);
          break;

        case Theme.Light:
          SetThemeVs12Light(theme);
          break;

        default:
          SetThemeVs12Blue(theme);
          break;
      }
    }
  }
}
