// Stand-in for the platform's groups of the navigate-from-here menu.
namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public enum NavigationActionGroup
  {
    Normal
  }
}
