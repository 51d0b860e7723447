// Stand-in for the platform's colour theme manager: whether the current theme is dark, and whether it is monochrome.
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Components.Theming
{
  public interface IColorThemeManager
  {
    IProperty<bool> IsDarkTheme(Lifetime lifetime);
    IProperty<bool> IsMonochromeTheme(Lifetime lifetime);
  }
}
