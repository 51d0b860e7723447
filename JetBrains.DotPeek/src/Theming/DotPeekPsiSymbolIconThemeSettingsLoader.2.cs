/*
 * Supplies the base settings loader with a default symbol icon theme, as a live property derived
 * from the color theme manager's dark and monochrome flags. Because the pair is combined with
 * Select, the chosen aspect list follows later theme changes. Monochrome themes get the gray set,
 * dark or light to match, while any non-monochrome theme gets the color set whatever its darkness.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Icons;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.Feature.Services.SymbolIcons;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekPsiSymbolIconThemeSettingsLoader : PsiSymbolIconThemeSettingsLoader
  {
    [NotNull]
    private static IProperty<IconThemeAspect[]> GetDefaultPsiSymbolIconThemeForDotPeek([NotNull] IColorThemeManager thememan)
    {
      if (thememan == null) throw new ArgumentNullException("thememan");

      // Example: dark and monochrome gives SymbolsVs11GrayDark_WithFallback, light and monochrome
      // gives SymbolsVs11Gray_WithFallback, and dark but not monochrome gives
      // SymbolsVs11Color_WithFallback.
      return (thememan.IsDarkTheme(), thememan.IsMonochromeTheme())
        .Select("PsiThemeIconSelection",
            (isDarkTheme, isMonochrome) =>
            {
              return isMonochrome
                      ? (isDarkTheme 
                              ? PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11GrayDark_WithFallback
                              : PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11Gray_WithFallback)
                      : PsiSymbolIconThemeAspect.AspectListsForFallback.SymbolsVs11Color_WithFallback;
            });
    }
    
    /// <summary>
    /// The property is built before the base constructor runs, so a null manager throws
    /// ArgumentNullException from the static helper.
    /// </summary>
    public DotPeekPsiSymbolIconThemeSettingsLoader(
      Lifetime lifetime,
      [NotNull] ISettingsStore store,
      [NotNull] IThreading threading,
      [NotNull] IColorThemeManager thememan)
      : base(lifetime, store, threading, GetDefaultPsiSymbolIconThemeForDotPeek(thememan))
    { }
  }
}
