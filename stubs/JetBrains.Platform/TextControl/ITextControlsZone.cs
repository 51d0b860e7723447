// Stand-in for the platform's zone of the text controls.
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.TextControl
{
  [ZoneDefinition]
  public interface ITextControlsZone : IZone
  {
  }
}
