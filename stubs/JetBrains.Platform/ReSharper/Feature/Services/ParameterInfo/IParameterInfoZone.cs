// Stand-in for the platform's zone of the parameter information feature.
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.ReSharper.Feature.Services.ParameterInfo
{
  [ZoneDefinition]
  public interface IParameterInfoZone : IZone
  {
  }
}
