// Stand-in for the platform's theming of WPF controls.
namespace JetBrains.UI.Theming
{
  public interface ITheming
  {
  }
}
