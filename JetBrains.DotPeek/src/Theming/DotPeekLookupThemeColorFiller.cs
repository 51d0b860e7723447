/*
 * Sets the colours of lookup popups from dotPeek's selected theme. The container builds it with
 * DotPeekThemingConfig, whose CurrentTheme property it keeps. On each FillColorTheme call it first
 * lets the base filler populate the ColorTheme, then reads the property's current value and writes
 * thirteen LookupThemeColor entries for Dark, for Light, or for any other value. Every colour is
 * fully opaque, since each FromArgb call passes 255 as the alpha.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.DataFlow;
using JetBrains.UI.Components.Theming;
using JetBrains.Util.Media;

namespace JetBrains.DotPeek.Theming
{
  /// <summary>
  /// Registered as a shell component, so the container supplies the DotPeekThemingConfig
  /// constructor argument.
  /// </summary>
  [ShellComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
  public class DotPeekLookupThemeColorFiller : LookupThemeColorFiller
  {
    /// <summary>
    /// Holds the property itself rather than its value, so a theme switch made after construction
    /// is seen by the next FillColorTheme call.
    /// </summary>
    private readonly IProperty<Application.UI.Theming.Theme> myCurrentTheme;

    public DotPeekLookupThemeColorFiller(DotPeekThemingConfig themingConfig)
    {
      myCurrentTheme = themingConfig.CurrentTheme;
    }

    public override void FillColorTheme(ColorTheme theme)
    {
      // Runs before the overrides so the values below win; any key the switch does not set keeps
      // what the base filler gave it.
      base.FillColorTheme(theme);

      // Dark and Light get their own palettes; every other Theme value falls to the default
      // branch.
      switch (myCurrentTheme.Value)
      {
        // In Dark, the item background, item border and hover colours all repeat the window
        // background (37, 37, 38) or the item text, so a hovered item is coloured exactly like a
        // plain one and only the window border (63, 63, 70) stands apart.
        case Application.UI.Theming.Theme.Dark:
          theme.SetColor(LookupThemeColor.LookupWindowBackground, JetRgbaColor.FromArgb(255, 37, 37, 38));
          theme.SetColor(LookupThemeColor.LookupWindowBorder, JetRgbaColor.FromArgb(255, 63, 63, 70));
          theme.SetColor(LookupThemeColor.LookupItemBackground, JetRgbaColor.FromArgb(255, 37, 37, 38));
          theme.SetColor(LookupThemeColor.LookupItemForeground, JetRgbaColor.FromArgb(255, 241, 241, 241));
          theme.SetColor(LookupThemeColor.LookupItemBorder, JetRgbaColor.FromArgb(255, 37, 37, 38));
          // The selected background and border share one value, and the selection, matched-text
          // and new-item colours are identical in all three branches; only backgrounds, borders
          // and plain text differ per theme.
          theme.SetColor(LookupThemeColor.LookupSelectedItemBackground, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemForeground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemBorder, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupHoverItemBackground, JetRgbaColor.FromArgb(255, 37, 37, 38));
          theme.SetColor(LookupThemeColor.LookupHoverItemForeground, JetRgbaColor.FromArgb(255, 241, 241, 241));
          theme.SetColor(LookupThemeColor.LookupHoverItemBorder, JetRgbaColor.FromArgb(255, 37, 37, 38));
          theme.SetColor(LookupThemeColor.LookupMatchedTextForeground, JetRgbaColor.FromArgb(255, 0, 0, 255));
          theme.SetColor(LookupThemeColor.NewItemColor, JetRgbaColor.FromArgb(255, 51, 153, 51));
          break;

        // Light keeps the Dark layout with a (245, 245, 245) background, (30, 30, 30) text and a
        // (204, 206, 219) window border.
        case Application.UI.Theming.Theme.Light:
          theme.SetColor(LookupThemeColor.LookupWindowBackground, JetRgbaColor.FromArgb(255, 245, 245, 245));
          theme.SetColor(LookupThemeColor.LookupWindowBorder, JetRgbaColor.FromArgb(255, 204, 206, 219));
          theme.SetColor(LookupThemeColor.LookupItemBackground, JetRgbaColor.FromArgb(255, 245, 245, 245));
          theme.SetColor(LookupThemeColor.LookupItemForeground, JetRgbaColor.FromArgb(255, 30, 30, 30));
          theme.SetColor(LookupThemeColor.LookupItemBorder, JetRgbaColor.FromArgb(255, 245, 245, 245));
          theme.SetColor(LookupThemeColor.LookupSelectedItemBackground, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemForeground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemBorder, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupHoverItemBackground, JetRgbaColor.FromArgb(255, 245, 245, 245));
          theme.SetColor(LookupThemeColor.LookupHoverItemForeground, JetRgbaColor.FromArgb(255, 30, 30, 30));
          theme.SetColor(LookupThemeColor.LookupHoverItemBorder, JetRgbaColor.FromArgb(255, 245, 245, 245));
          theme.SetColor(LookupThemeColor.LookupMatchedTextForeground, JetRgbaColor.FromArgb(255, 0, 0, 255));
          theme.SetColor(LookupThemeColor.NewItemColor, JetRgbaColor.FromArgb(255, 51, 153, 51));
          break;

        // Used for any theme other than Dark or Light: white item and hover backgrounds, black
        // text and a (229, 195, 101) window border.
        default:
          theme.SetColor(LookupThemeColor.LookupWindowBackground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupWindowBorder, JetRgbaColor.FromArgb(255, 229, 195, 101));
          theme.SetColor(LookupThemeColor.LookupItemBackground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupItemForeground, JetRgbaColor.FromArgb(255, 0, 0, 0));
          theme.SetColor(LookupThemeColor.LookupItemBorder, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemBackground, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemForeground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupSelectedItemBorder, JetRgbaColor.FromArgb(255, 51, 153, 255));
          theme.SetColor(LookupThemeColor.LookupHoverItemBackground, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupHoverItemForeground, JetRgbaColor.FromArgb(255, 0, 0, 0));
          theme.SetColor(LookupThemeColor.LookupHoverItemBorder, JetRgbaColor.FromArgb(255, 255, 255, 255));
          theme.SetColor(LookupThemeColor.LookupMatchedTextForeground, JetRgbaColor.FromArgb(255, 0, 0, 255));
          theme.SetColor(LookupThemeColor.NewItemColor, JetRgbaColor.FromArgb(255, 51, 153, 51));
          break;
      }
    }
  }
}
