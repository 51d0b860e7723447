/*
 * Gives the base themed-icon loader an automatic icon selection that follows the color theme
 * manager's dark and monochrome flags through Select. A non-monochrome theme gets colored icons
 * with the Transparent extension. A monochrome theme gets MonoDark or MonoLight, by darkness, with
 * Transparent2.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Icons.Settings;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Icons.Settings;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;

namespace JetBrains.DotPeek.Theming
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekThemedIconSettingsLoader : ThemedIconSettingsLoader
  {
    public DotPeekThemedIconSettingsLoader(Lifetime lifetime, ISettingsStore store, IThreading threading, IColorThemeManager thememan) 
      : base(lifetime, store, threading, CreateAutoSelection(thememan ?? throw new ArgumentNullException(nameof(thememan)))) { }

    private static IProperty<IconThemeFullSelection> CreateAutoSelection([NotNull] IColorThemeManager thememan)
    {
      return (thememan.IsDarkTheme(), thememan.IsMonochromeTheme())
        .Select("IconGenericThemeAutoSelect",
          (isDark, isMono) => GetDefaultGenericIconThemeForDotPeek(isDark, isMono));
    }

    /// <summary>
    /// A null flag counts as monochrome and not dark. Example: (null, null) gives MonoLight with
    /// Transparent2, and (true, false) gives Colored with Transparent.
    /// </summary>
    private static IconThemeFullSelection GetDefaultGenericIconThemeForDotPeek(bool? isDarkTheme=null, bool? isMonochrome=null)
    {
      if (!(isMonochrome ?? true))
        return new IconThemeFullSelection(IconThemeSelection.Colored, IconThemeSelectionExtensionForFluentDesign.Transparent);

      return new IconThemeFullSelection(
        (isDarkTheme ?? false) ? IconThemeSelection.MonoDark : IconThemeSelection.MonoLight,
        IconThemeSelectionExtensionForFluentDesign.Transparent2);
    }
  }
}
