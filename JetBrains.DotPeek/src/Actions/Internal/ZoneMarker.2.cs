/*
 * Declares that this namespace's zone requires IInternalVisibilityZone.
 */
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DotPeek.Actions.Internal
{
    [ZoneMarker]
    public class ZoneMarker : IRequire<IInternalVisibilityZone>
    {
    }
}
