// Stand-in for the platform's safe mode (plug-ins off), which the plug-ins options page is given; the stand-in loads no plug-ins either way.
namespace JetBrains.Application.PluginSupport
{
  [ShellComponent]
  public class SafeModeProvider : ISafeModeProvider
  {
  }
}
