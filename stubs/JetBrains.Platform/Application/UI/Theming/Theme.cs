// Stand-in for the platform's theme names. The program names the default theme Blue and that of Visual Studio 2012 Light, as its
// options offer them; the tab well's theme manager, which maps Visual Studio's blue and light themes to them, names them Default and Vs2012.
namespace JetBrains.Application.UI.Theming
{
  public enum Theme
  {
    Default,
    Vs2012,
    Blue = Default,
    Light = Vs2012,
    Dark
  }
}
