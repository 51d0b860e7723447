/*
 * Registers the plugins options page under the Environment parent, second in sequence, with the
 * Plugins themed icon. All of its behaviour comes from PluginsPage.
 */
using JetBrains.Application.PluginSupport;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.Application;
using JetBrains.Application.UI.Components;
using JetBrains.UI.Application.PluginSupport;
using static JetBrains.Application.UI.Options.Options.ThemedIcons.OptionsThemedIcons;
using JetBrains.DotPeek;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage("Plugins", "Plugins", typeof (Plugins), Sequence = 2, ParentId = "Environment", HelpKeyword = "Reference__Options__Environment__Plugins")]
  public class DotPeekPluginsPage : PluginsPage
  {
    /// <summary>
    /// Passes the injected lifetime, application, plugins directory and safe-mode provider
    /// unchanged to the base constructor.
    /// </summary>
    public DotPeekPluginsPage([NotNull] Lifetime lifetime, IUIApplication environment,
        PluginsDirectory pluginsDirectory, ISafeModeProvider safeModeProvider)
      : base(lifetime, environment, pluginsDirectory, safeModeProvider)
    {
    }
  }
}
