/*
 * Ties the components in this namespace to the internal visibility zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DotPeek.AssemblyProperties.Internal
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<IInternalVisibilityZone>
  { }
}
