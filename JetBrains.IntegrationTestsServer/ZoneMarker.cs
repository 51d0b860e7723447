// ReSharper disable CheckNamespace
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.IntegrationTestsServer
{
  /// <summary>
  /// Ties components in this namespace to the interactive UI zone they require.
  /// </summary>
  [ZoneMarker]
  public class ZoneMarker: IRequire<IUIInteractiveZone>
  {
  }
}
