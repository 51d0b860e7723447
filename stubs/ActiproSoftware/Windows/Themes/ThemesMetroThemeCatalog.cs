// Stand-in for Actipro's catalog of the Metro themes.
namespace ActiproSoftware.Windows.Themes
{
  public class ThemesMetroThemeCatalog
  {
  }
}
