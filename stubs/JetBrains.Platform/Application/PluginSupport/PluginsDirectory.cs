// Stand-in for the platform's folder of installed plug-ins.
namespace JetBrains.Application.PluginSupport
{
  [ShellComponent]
  public class PluginsDirectory
  {
  }
}
