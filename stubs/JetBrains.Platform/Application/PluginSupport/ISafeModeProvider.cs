// Stand-in for the platform's safe mode (plug-ins off).
namespace JetBrains.Application.PluginSupport
{
  public interface ISafeModeProvider
  {
  }
}
