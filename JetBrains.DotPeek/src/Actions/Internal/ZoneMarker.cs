/*
 * Components in this namespace load only when the internal visibility zone is active.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DotPeek.Actions.Internal
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<IInternalVisibilityZone>
  {
    public ZoneMarker()
    {
    }
  }
}
