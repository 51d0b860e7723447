// Stand-in for the platform's "navigate from here" item that a context navigation provider offers.
namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public class ContextNavigation
  {
  }
}
