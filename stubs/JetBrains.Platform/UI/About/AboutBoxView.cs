// Stand-in for the platform's view of the About box: a WPF window, which this stand-in does not show; it ends with its lifetime.
using JetBrains.Annotations;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Application.PluginSupport;
using JetBrains.Application.StdApplicationUI.About;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.UI.Application;
using JetBrains.UI.Components.Fonts;

namespace JetBrains.UI.About
{
  public class AboutBoxView
  {
    private readonly LifetimeDefinition myLifetimeDefinition;

    public AboutBoxView([NotNull] LifetimeDefinition lifetimeDefinition, [CanBeNull] IMainWindow appMainWindow, IApplicationDescriptor descriptor, FontsManager fontsManager,
      [CanBeNull] ILicenseCheckerComponent licenseCheckerComponent, ProductConfigurations productConfigurations, PluginsDirectory pluginsDirectory,
      ISignal<AboutBox.PopulateEventArgs> populateAboutBoxExternally, IUIApplication environment)
    {
      myLifetimeDefinition = lifetimeDefinition;
    }

    public void ShowDialog() => myLifetimeDefinition.Terminate();

    /// <summary>The text under the product's name that tells its edition.</summary>
    protected virtual string GetProductEditionText(ProductEdition edition) => edition.ToString();
  }
}
