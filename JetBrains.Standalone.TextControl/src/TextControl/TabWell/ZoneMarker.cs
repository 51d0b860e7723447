/*
 * Marks components in this namespace as requiring both the text controls zone and the standalone
 * tab well UI zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Standalone.TabWell;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl.TextControl.TabWell
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<ITextControlsZone>, IRequire<IStandaloneTabWellUIZone>
  {
  }
}
