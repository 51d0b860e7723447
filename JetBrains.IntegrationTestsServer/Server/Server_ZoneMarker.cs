/*
 * Components in this namespace need both the interactive UI zone and the test-server zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.IntegrationTestsServer.Server
{
  [ZoneMarker]
  public class Server_ZoneMarker : IRequire<IUIInteractiveZone>, IRequire<IInTestServerZone>
  {
  }
}
