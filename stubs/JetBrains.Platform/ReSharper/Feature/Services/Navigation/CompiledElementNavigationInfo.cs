// Stand-in for the platform's description of a navigation to a compiled element.
namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class CompiledElementNavigationInfo
  {
  }
}
