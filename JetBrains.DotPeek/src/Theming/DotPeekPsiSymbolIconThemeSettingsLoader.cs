/*
 * Supplies the default symbol icon theme to the base settings loader as a live property derived
 * from the colour theme manager. The property follows the dark and monochrome flags for the given
 * lifetime, so the chosen icon set changes when the user switches themes.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Icons;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.SymbolIcons;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekPsiSymbolIconThemeSettingsLoader : PsiSymbolIconThemeSettingsLoader
  {
    public DotPeekPsiSymbolIconThemeSettingsLoader([NotNull] Lifetime lifetime, [NotNull] ISettingsStore store,
      [NotNull] IColorThemeManager thememan)
      : base(lifetime, store, GetDefaultPsiSymbolIconThemeForDotPeek(lifetime, store, thememan))
    {
    }

    [NotNull]
    private static IProperty<IconThemeAspect[]> GetDefaultPsiSymbolIconThemeForDotPeek(Lifetime lifetime,
      [NotNull] ISettingsStore store,
      [NotNull] IColorThemeManager thememan)
    {
      if (store == null)
        throw new ArgumentNullException(nameof(store));
      if (thememan == null)
        throw new ArgumentNullException(nameof(thememan));
      var property = new Property<IconThemeAspect[]>(lifetime, "PsiSymbolIconThemeAutoSelect");
      // The binding keeps the property in step with both theme flags for the lifetime.
      PropertyBinding.Create2(lifetime, thememan.IsDarkTheme(lifetime), thememan.IsMonochromeTheme(lifetime), property,
        (isDarkTheme, isMonochrome) =>
        {
          // Colour icons are used whenever the theme is not monochrome, whether it is dark or
          // light. Only monochrome themes split into a dark gray set and a light gray set.
          if (!isMonochrome)
            return PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11Color_WithFallback;

          return isDarkTheme
            ? PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11GrayDark_WithFallback
            : PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11Gray_WithFallback;
        });
      return property;
    }
  }
}
