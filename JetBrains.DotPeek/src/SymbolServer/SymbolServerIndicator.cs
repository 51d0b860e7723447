/*
 * Adds a symbol-server status-bar indicator that lives as long as the lifetime passed in, together
 * with the automation object that carries its generating state. The boolean property given to the
 * constructor flows into SymbolServerIndicatorAutomation.IsGenerating, and that object becomes the
 * indicator's content. Left clicks and context-menu items call back into SymbolServerManager. The
 * tooltip is rebuilt on each request from the manager's current address and assembly filter.
 */
using System;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application.I18n;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.DotPeek.Resources;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;
using JetBrains.UI.RichText;
using JetBrains.Util;
using AssemblyExplorerThemedIcons = JetBrains.ReSharper.ExternalSources.Resources.AssemblyExplorerThemedIcons;
using ExternalSourcesStrings = JetBrains.ReSharper.ExternalSources.Resources.Strings;

namespace JetBrains.DotPeek.SymbolServer
{
  public class SymbolServerStatusBarIndicator
  {
    private readonly SymbolServerManager mySymbolServerManager;
    public SymbolServerStatusBarIndicator([NotNull] Lifetime lifetimeOuter, [NotNull] IStatusBar statusBar, [NotNull] SymbolServerManager symbolServerManager, IProperty<bool> isRunning)
    {
      if (statusBar == null) throw new ArgumentNullException(nameof(statusBar));
      if (symbolServerManager == null) throw new ArgumentNullException(nameof(symbolServerManager));

      mySymbolServerManager = symbolServerManager;

      var symbolServerIndicatorLifetime = lifetimeOuter;

      var generatorAutomation = new SymbolServerIndicatorAutomation(symbolServerIndicatorLifetime);
      // Copies the incoming value and every later change into the automation property until the
      // lifetime ends; SymbolServerManager passes the generation manager's IsGenerating here.
      isRunning.FlowInto(symbolServerIndicatorLifetime, generatorAutomation.IsGenerating);

      var indicator = new JetStatusBarIndicator();
      indicator.Content.Value = generatorAutomation;

      // Only the left button opens the generation window; other buttons do nothing here.
      indicator.Click.Advise(symbolServerIndicatorLifetime, args =>
      {
        if (args.Button == MouseButtons.Left)
          symbolServerManager.ShowToolWindow();
      });

      indicator.ContextMenu.Advise(symbolServerIndicatorLifetime, args =>
      {
        args.ShowMenu((lt, menu) =>
        {
          // The last item calls SetServerState(false), which stops the server and writes false to
          // the running-state setting; that ends the lifetime this indicator was added under and
          // removes it.
          menu.SetItems(
            new SimpleMenuItem(ExternalSourcesStrings.PdbGenerationStatus_Text, AssemblyExplorerThemedIcons.Produce.Id, () => { symbolServerManager.ShowToolWindow(); }),
            new SimpleMenuItem(Strings.CopySymbolServerURL_Text, CommonThemedIcons.Copy16x16.Id, () => { symbolServerManager.CopyUrlToClipboard(); }),
            SimpleMenuItem.CreateSeparator(),
            new SimpleMenuItem(Strings.Tutorial_MenuItemText, CommonThemedIcons.Question.Id, () => { symbolServerManager.ShowTutorial(); }),
            SimpleMenuItem.CreateSeparator(),
            new SimpleMenuItem(Strings.StopSymbolServer_Text, DotPeekThemedIcons.ServerStop.Id, () => { symbolServerManager.SetServerState(false); })
            );
        });
      });

      // Built on each request, so a port or filter change shows up without recreating the
      // indicator.
      indicator.TooltipRequested.Advise_Out(symbolServerIndicatorLifetime, () => new RichText(Strings.SymbolServer_SymbolFilesPdbGeneration_TooltipText
        .Format(symbolServerManager.SymbolServerAddress.NON_LOCALIZABLE(), GetAssemblyFilterText()), TextStyle.Default));

      // Added under the same lifetime, so its registration ends with it.
      statusBar.Indicators.Add(symbolServerIndicatorLifetime, indicator);
    }
    
    /// <summary>
    /// Any value not listed, including AllAssemblies, falls back to the all-assemblies text.
    /// </summary>
    private string GetAssemblyFilterText()
    {
      switch (mySymbolServerManager.AssemblyFilter)
      {
        case SymbolServerAssemblyFilter.AllExceptDotNetFrameworkAssemblies:
          return Strings.AllExceptDotNetFrameworkAssemblies_FilterText;
        case SymbolServerAssemblyFilter.AllExceptGACAssemblies:
          return Strings.AllExceptGACAssemblies_FilterText;
        case SymbolServerAssemblyFilter.AllExceptNuGetPackagesCacheAssemblies:
          return Strings.AllExceptNuGetPackagesCacheAssemblies_FilterText;
        case SymbolServerAssemblyFilter.AssembliesOpenedInTheAssemblyExplorer:
          return Strings.AssembliesOpenedInTheAssemblyExplorer_FilterText;
        default:
          return Strings.AllAssemblies_FilterText;
      }
    }
  }

  public class SymbolServerIndicatorAutomation : AAutomation
  {
    [NotNull] public readonly IProperty<bool> IsGenerating;
    public SymbolServerIndicatorAutomation(Lifetime lifetime)
    {
      // Bound to the lifetime given here, which is the indicator's lifetime.
      IsGenerating = new Property<bool>(lifetime, "IsGenerating");
    }
  }
}
