// Stand-in for the platform's generic icon sets: in colour, grey, and grey for dark themes.
namespace JetBrains.Application.UI.Icons
{
  public class GenericIconThemeAspect : IconThemeAspect
  {
    private GenericIconThemeAspect(string name) : base(name) { }

    public static readonly IconThemeAspect Color = new GenericIconThemeAspect("Color");
    public static readonly IconThemeAspect Gray = new GenericIconThemeAspect("Gray");
    public static readonly IconThemeAspect GrayDark = new GenericIconThemeAspect("GrayDark");
  }
}
