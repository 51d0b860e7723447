// Stand-in for the platform's zone of the internal (diagnostic) features.
namespace JetBrains.Application.BuildScript.Application.Zones
{
  [ZoneDefinition]
  public interface IInternalVisibilityZone : IZone
  {
  }
}
