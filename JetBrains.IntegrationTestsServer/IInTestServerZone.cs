/*
 * Declares an empty zone marking that integration-test server mode is on.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.IntegrationTestsServer
{
  [ZoneDefinition]
  public class IInTestServerZone : IZone
  {
  }
}
