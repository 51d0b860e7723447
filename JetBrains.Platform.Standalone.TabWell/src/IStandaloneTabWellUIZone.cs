using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.Standalone.TabWell
{
  /// <summary>
  /// The zone of the standalone tab-well user interface: main window, docking and layout.
  /// </summary>
  [ZoneDefinition]
  public interface IStandaloneTabWellUIZone : IZone
  {
  }
}
