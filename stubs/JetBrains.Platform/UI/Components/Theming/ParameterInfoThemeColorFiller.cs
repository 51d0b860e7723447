// Stand-in for the platform's filler of the parameter-info popup's colours; the base sets none.
using JetBrains.Application.UI.Components.Theming;

namespace JetBrains.UI.Components.Theming
{
  public class ParameterInfoThemeColorFiller : IThemeColorFiller
  {
    public virtual void FillColorTheme(ColorTheme theme) { }
  }
}
