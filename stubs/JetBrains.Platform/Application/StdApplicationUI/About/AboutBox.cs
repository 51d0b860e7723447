// Stand-in for the platform's About box component; the box is a WPF window, which this stand-in does not show.
using System.Runtime.InteropServices;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Application.PluginSupport;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.UI.About;
using JetBrains.UI.Application;
using JetBrains.UI.Components.Fonts;

namespace JetBrains.Application.StdApplicationUI.About
{
  [ShellComponent]
  public class AboutBox
  {
    private readonly Lifetime myLifetime;
    private readonly IApplicationDescriptor myApplicationDescriptor;
    private readonly FontsManager myFontsManager;
    private readonly ILicenseCheckerComponent myLicenseCheckerComponent;
    private readonly ProductConfigurations myProductConfigurations;
    private readonly IMainWindow myAppMainWindow;
    private readonly PluginsDirectory myPluginsDirectory;
    private readonly IUIApplication myEnvironment;

    public AboutBox() { }

    /// <summary>For a box of the program's own, which shows a view of its own (<see cref="CreateAboutBoxView"/>).</summary>
    protected AboutBox(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, FontsManager fontsManager, [Optional] ILicenseCheckerComponent licenseCheckerComponent,
      ProductConfigurations productConfigurations, [Optional] IMainWindow appMainWindow, PluginsDirectory pluginsDirectory, IUIApplication environment)
    {
      myLifetime = lifetime;
      myApplicationDescriptor = applicationDescriptor;
      myFontsManager = fontsManager;
      myLicenseCheckerComponent = licenseCheckerComponent;
      myProductConfigurations = productConfigurations;
      myAppMainWindow = appMainWindow;
      myPluginsDirectory = pluginsDirectory;
      myEnvironment = environment;
    }

    /// <summary>Shows the view of a box made with the program's services; the platform's own box has none to show.</summary>
    public virtual void Show()
    {
      if (myEnvironment == null) return;
      CreateAboutBoxView(Lifetime.Define(myLifetime), myAppMainWindow, myApplicationDescriptor, myFontsManager, myLicenseCheckerComponent, myProductConfigurations,
        myPluginsDirectory, new Signal<PopulateEventArgs>(), myEnvironment).ShowDialog();
    }

    protected virtual AboutBoxView CreateAboutBoxView(LifetimeDefinition lifetimeDefinition, IMainWindow appMainWindow, IApplicationDescriptor applicationDescriptor,
      FontsManager fontsManager, ILicenseCheckerComponent licenseCheckerComponent, ProductConfigurations productConfigurations, PluginsDirectory pluginsDirectory,
      ISignal<PopulateEventArgs> populate, IUIApplication environment)
      => new AboutBoxView(lifetimeDefinition, appMainWindow, applicationDescriptor, fontsManager, licenseCheckerComponent, productConfigurations, pluginsDirectory, populate, environment);

    /// <summary>Lets others add to the box while it is filled.</summary>
    public class PopulateEventArgs
    {
    }
  }
}
