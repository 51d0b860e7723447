// Stand-in for the platform's context of a navigation started from a search.
namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class NavigationContext
  {
  }
}
