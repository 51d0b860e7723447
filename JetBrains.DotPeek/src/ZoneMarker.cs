/*
 * Declares that components in this namespace require DotPeekProductZone and
 * IDotPeekEnvironmentZone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.DotPeekCommon.BuildScript;
using JetBrains.DotPeekCommon.Product;

namespace JetBrains.DotPeek
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<DotPeekProductZone>, IRequire<IDotPeekEnvironmentZone>
  {
  }
}
