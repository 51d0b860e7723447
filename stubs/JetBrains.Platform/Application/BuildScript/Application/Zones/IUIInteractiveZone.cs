// Stand-in for the platform's zone of programs with an interactive user interface.
namespace JetBrains.Application.BuildScript.Application.Zones
{
  public interface IUIInteractiveZone : IZone
  {
  }
}
