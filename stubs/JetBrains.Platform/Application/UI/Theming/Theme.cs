// Stand-in for the platform's theme names.
namespace JetBrains.Application.UI.Theming
{
  public enum Theme
  {
    Default,
    Vs2012,
    Blue,
    Light,
    Dark
  }
}
