/*
 * Limits this namespace's components to configurations that include the metadata tree zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.ReSharper.Feature.Services.ExternalSource;

namespace JetBrains.DotPeek.AssemblyProperties.MetadataTree
{
  [ZoneMarker]
  public class ZoneMarker : IRequire<MetadataTreeZone>
  {
  }
}
