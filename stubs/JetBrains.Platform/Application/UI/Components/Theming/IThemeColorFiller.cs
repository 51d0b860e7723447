// Stand-in for the platform's theme colour filler: a part that sets its colours into the colour theme.
namespace JetBrains.Application.UI.Components.Theming
{
  public interface IThemeColorFiller
  {
    void FillColorTheme(ColorTheme theme);
  }
}
