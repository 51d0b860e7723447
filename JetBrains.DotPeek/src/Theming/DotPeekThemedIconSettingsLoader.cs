/*
 * Gives the base icon settings loader a live, auto-selected generic icon theme. It is a
 * one-element array whose aspect is recomputed from the colour theme manager's dark and monochrome
 * flags for the lifetime.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Icons.Settings;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Icons;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekThemedIconSettingsLoader : ThemedIconSettingsLoader
  {
    public DotPeekThemedIconSettingsLoader(Lifetime lifetime, ISettingsStore store, IColorThemeManager thememan) :
      base(lifetime, store, CreateAutoSelection(lifetime, thememan))
    {
    }

    [NotNull]
    private static IProperty<IconThemeAspect[]> CreateAutoSelection([NotNull] Lifetime lifetime,
      [NotNull] IColorThemeManager thememan)
    {
      if (lifetime == null)
        throw new ArgumentNullException(nameof(lifetime));
      if (thememan == null)
        throw new ArgumentNullException(nameof(thememan));
      // The initial value is an empty array. The binding below replaces it with a single aspect
      // chosen from the flags.
      var property =
        new Property<IconThemeAspect[]>(lifetime, "IconGenericThemeAutoSelect",
          new IconThemeAspect[0]);
      PropertyBinding.Create2(lifetime, thememan.IsDarkTheme(lifetime), thememan.IsMonochromeTheme(lifetime),
        property, (isDark, isMono) => new[]
        {
          GetDefaultGenericIconThemeForDotPeek(isDark, isMono)
        });
      return property;
    }

    [NotNull]
    private static IconThemeAspect GetDefaultGenericIconThemeForDotPeek(bool? isDarkTheme = null,
      bool? isMonochrome = null)
    {
      // A missing monochrome flag counts as monochrome, and a missing dark flag counts as light.
      // Monochrome with dark gives GrayDark, monochrome with dark false or null gives Gray, and
      // non-monochrome gives Color whatever the dark flag is.
      return (isMonochrome ?? true) ? ((isDarkTheme ?? false) ? GenericIconThemeAspect.GrayDark : GenericIconThemeAspect.Gray) : GenericIconThemeAspect.Color;
    }
  }
}
