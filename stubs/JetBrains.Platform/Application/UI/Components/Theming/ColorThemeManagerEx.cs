// Stand-in for the platform's colour theme helpers.
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.Components.Theming;
using JetBrains.UI.Theming;

namespace JetBrains.Application.UI.Components.Theming
{
  public static class ColorThemeManagerEx
  {
    /// <summary>The colour of the id in the current theme, kept up to date as the theme changes.</summary>
    [NotNull]
    public static IProperty<EitherColor> CreateLiveColor([NotNull] this IColorThemeManager manager, [NotNull] Lifetime lifetime, [NotNull] ThemeColor color)
      => ((ThemeManager) manager).CreateLiveColor(lifetime, color);
  }
}
