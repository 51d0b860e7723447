using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DotPeekCommon.BuildScript
{
  /// <summary>
  /// The zone of the environment the program runs in: its shell and its host.
  /// </summary>
  [ZoneDefinition]
  public interface IDotPeekEnvironmentZone : IZone
  {
  }
}

namespace JetBrains.DotPeekCommon.Product
{
  /// <summary>
  /// The zone of the product's own features.
  /// </summary>
  [ZoneDefinition]
  public class DotPeekProductZone : IZone, IRequire<BuildScript.IDotPeekEnvironmentZone>
  {
  }
}
