// Stand-in for the platform's filler of the completion lookup's colours; the base sets none.
using JetBrains.Application.UI.Components.Theming;

namespace JetBrains.UI.Components.Theming
{
  public class LookupThemeColorFiller : IThemeColorFiller
  {
    public virtual void FillColorTheme(ColorTheme theme) { }
  }
}
