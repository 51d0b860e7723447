// Stand-in for the platform's view of the About box: a plain WPF window of the product's name, edition, version and
// company, owned by the main window; it ends the box's lifetime when closed.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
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
    [CanBeNull] private readonly IMainWindow myAppMainWindow;
    private readonly IUIApplication myEnvironment;

    /// <summary>
    /// Only the lifetime definition, main window and environment are kept; this stub ignores the
    /// descriptor, fonts, licence checker, configurations, plugins directory and populate signal.
    /// </summary>
    public AboutBoxView([NotNull] LifetimeDefinition lifetimeDefinition, [CanBeNull] IMainWindow appMainWindow, IApplicationDescriptor descriptor, FontsManager fontsManager,
      [CanBeNull] ILicenseCheckerComponent licenseCheckerComponent, ProductConfigurations productConfigurations, PluginsDirectory pluginsDirectory,
      ISignal<AboutBox.PopulateEventArgs> populateAboutBoxExternally, IUIApplication environment)
    {
      myLifetimeDefinition = lifetimeDefinition;
      myAppMainWindow = appMainWindow;
      myEnvironment = environment;
    }

    public void ShowDialog()
    {
      var branding = myEnvironment.WindowBranding;
      var panel = new StackPanel { Margin = new Thickness(16) };
      panel.Children.Add(new TextBlock { Text = branding.ProductDisplayName, FontSize = 20, FontWeight = FontWeights.Bold });
      // ProductEdition has no members here, so its default value prints as "0" and the edition
      // line names no real edition.
      panel.Children.Add(new TextBlock { Text = GetProductEditionText(default(ProductEdition)) });
      panel.Children.Add(new TextBlock { Text = Assembly.GetEntryAssembly()?.GetName().Version?.ToString() });
      panel.Children.Add(new TextBlock { Text = branding.CompanyName });
      var window = new Window { Title = branding.ProductDisplayName, Content = panel, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize, ShowInTaskbar = false,
        WindowStartupLocation = myAppMainWindow == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner };
      branding.SetIconWpf(window);
      if (myAppMainWindow != null) new WindowInteropHelper(window).Owner = myAppMainWindow.Handle;
      window.Closed += (sender, args) => myLifetimeDefinition.Terminate();
      window.ShowDialog();
    }

    /// <summary>The text under the product's name that tells its edition.</summary>
    protected virtual string GetProductEditionText(ProductEdition edition) => edition.ToString();
  }
}
