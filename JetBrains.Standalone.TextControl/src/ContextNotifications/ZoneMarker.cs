/*
 * Marks components in this namespace as requiring the text controls zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl.ContextNotifications
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<ITextControlsZone>
  { }
}
