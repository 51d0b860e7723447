/*
 * Supplies the about box by subclassing AboutBox. The constructor hands every dependency to the
 * base unchanged. The overridden factory method replaces the base class's view with a
 * DotPeekAboutBoxView, passing on the lifetime definition, window, descriptor, fonts, license
 * checker, configurations, plugins directory, populate signal and environment it receives.
 */
using System.Runtime.InteropServices;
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
  public class DotPeekAboutBox : AboutBox
  {
    /// <summary>
    /// The license checker and main window are marked [Optional], so either may arrive as null.
    /// Both are passed on without any check here.
    /// </summary>
    public DotPeekAboutBox(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, FontsManager fontsManager,
                           [Optional] ILicenseCheckerComponent licenseCheckerComponent,
                           ProductConfigurations productConfigurations, [Optional] IMainWindow appMainWindow,
                           PluginsDirectory pluginsDirectory, IUIApplication environment)
      : base(lifetime, applicationDescriptor, fontsManager, licenseCheckerComponent, productConfigurations,
             appMainWindow, pluginsDirectory, environment)
    { }

    protected override AboutBoxView CreateAboutBoxView(
      LifetimeDefinition lifetimeDefinition, IMainWindow appMainWindow, IApplicationDescriptor applicationDescriptor,
      FontsManager fontsManager
      , ILicenseCheckerComponent licenseCheckerComponent, ProductConfigurations productConfigurations,
      PluginsDirectory pluginsDirectory
      , ISignal<PopulateEventArgs> populate, IUIApplication environment)
    {
      // A new view is built on each call, with the arguments in the order the view's constructor
      // takes them.
      return new DotPeekAboutBoxView(lifetimeDefinition, appMainWindow, applicationDescriptor, fontsManager,
                                     licenseCheckerComponent, productConfigurations, pluginsDirectory, populate,
                                     environment);
    }
  }
}
