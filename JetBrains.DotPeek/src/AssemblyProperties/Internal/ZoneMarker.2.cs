/*
 * Loads this namespace's components only where the internal visibility zone is active.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DotPeek.AssemblyProperties.Internal
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<IInternalVisibilityZone>
  {
  }
}
