// Stand-in for the platform's options page of plug-ins; its list is the platform's and is not shown here.
using JetBrains.Annotations;
using JetBrains.Application.PluginSupport;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Options;
using JetBrains.DataFlow;

namespace JetBrains.UI.Application.PluginSupport
{
  public class PluginsPage : IOptionsPage
  {
    public PluginsPage([NotNull] Lifetime lifetime, IUIApplication environment, PluginsDirectory pluginsDirectory, ISafeModeProvider safeModeProvider)
    {
    }

    public bool OnOk() => true;
  }
}
