/*
 * Zone marker declaring that this namespace requires IStandaloneTabWellUIZone.
 */
namespace JetBrains.Standalone.TabWell
{
  using JetBrains.Application.BuildScript.Application.Zones;

  [ZoneMarker]
  public class ZoneMarker : IRequire<IStandaloneTabWellUIZone> { }
}
