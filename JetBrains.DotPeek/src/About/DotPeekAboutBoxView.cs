/*
 * Defines the view that DotPeekAboutBox creates. It differs from AboutBoxView only in the edition
 * text it reports, and all construction arguments go straight to the base class.
 */
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Application.Env.Components;
using JetBrains.Application.PluginSupport;
using JetBrains.DataFlow;
using JetBrains.UI.About;
using JetBrains.UI.Application;
using JetBrains.Application.UI.Components;
using JetBrains.Application.StdApplicationUI.About;
using JetBrains.UI.Components.Fonts;

namespace JetBrains.DotPeek.About
{
  public class DotPeekAboutBoxView : AboutBoxView
  {
    /// <summary>
    /// Per the annotations, lifetimeDefinition must not be null, while appMainWindow and
    /// licenseCheckerComponent may be. The populate signal and the other arguments are forwarded
    /// without checks.
    /// </summary>
    public DotPeekAboutBoxView([NotNull] LifetimeDefinition lifetimeDefinition, [CanBeNull] IMainWindow appMainWindow,
                               IApplicationDescriptor descriptor,
                               FontsManager fontsManager, [CanBeNull] ILicenseCheckerComponent licenseCheckerComponent,
                               ProductConfigurations productConfigurations, PluginsDirectory pluginsDirectory,
                               ISignal<AboutBox.PopulateEventArgs> populateAboutBoxExternally,
                               IUIApplication environment)
      : base(lifetimeDefinition, appMainWindow, descriptor, fontsManager, licenseCheckerComponent, productConfigurations,
             pluginsDirectory, populateAboutBoxExternally, environment)
    { }

    protected override string GetProductEditionText(ProductEdition edition)
    {
      // The edition argument is ignored, so every edition yields the same empty string.
      return "";
    }
  }
}
