/*
 * Shows a status-bar icon for the running symbol server and routes its clicks, context menu and
 * tooltip to SymbolServerManager. SymbolServerIndicatorAutomation is the model placed in the
 * indicator and holds a flag fed from the caller's property. SymbolServerIndicatorView renders
 * that model as a fixed themed icon. Every subscription and the indicator's place in the status
 * bar are bound to the lifetime passed in, so ending that lifetime removes the indicator and its
 * handlers together.
 */
using System;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.Application.UI.Automation;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.ReSharper.ExternalSources.Resources;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.SymbolServer
{
	public class SymbolServerIndicatorAutomation : AAutomation
	{
		/// <summary>
		/// Created on the automation's lifetime; it receives its values through FlowInto rather
		/// than being set directly.
		/// </summary>
		public readonly IProperty<bool> IsGenerating;

		public SymbolServerIndicatorAutomation(Lifetime lifetime)
		{
			IsGenerating = new Property<bool>(lifetime, "IsGenerating");
		}
	}

	[View(ViewKind.AutomationItemPresentation)]
	public class SymbolServerIndicatorView : ViewControl<SymbolServerIndicatorAutomation>
	{
		/// <summary>
		/// The rendered icon is the same whatever the automation's IsGenerating value is.
		/// </summary>
		protected override System.Windows.UIElement OnRenderView(Lifetime lifetime, SymbolServerIndicatorAutomation automation)
		{
			return new ThemedIconViewImage(DotPeekThemedIcons.SymbolServer.Id);
		}
	}

	public class SymbolServerStatusBarIndicator
	{
		private readonly SymbolServerManager mySymbolServerManager;

		public SymbolServerStatusBarIndicator([NotNull] Lifetime lifetimeOuter, [NotNull] IStatusBar statusBar, [NotNull] SymbolServerManager symbolServerManager, IProperty<bool> isRunning)
		{
			if (lifetimeOuter == null)
				throw new ArgumentNullException(nameof(lifetimeOuter));
			if (statusBar == null)
				throw new ArgumentNullException(nameof(statusBar));
			if (symbolServerManager == null)
				throw new ArgumentNullException(nameof(symbolServerManager));

			mySymbolServerManager = symbolServerManager;

			var lifetime = lifetimeOuter;
			var root = new SymbolServerIndicatorAutomation(lifetime);
			// The manager supplies its generation-in-progress property as isRunning; that value is
			// mirrored into IsGenerating for as long as this lifetime lasts.
			isRunning.FlowInto(lifetime, root.IsGenerating);

			var indicator = new JetStatusBarIndicator();
			indicator.Content.Value = root;

			indicator.Click.Advise(lifetime, args =>
			{
				// Only a left click opens the generation log window; other buttons do nothing in
				// this handler.
				if (args.Button == MouseButtons.Left)
					symbolServerManager.ShowToolWindow();
			});

			// The menu is rebuilt each time it is requested; its stop item calls
			// SetServerState(false), which clears the running state and so ends the lifetime of
			// this indicator.
			indicator.ContextMenu.Advise(lifetime, args => args.ShowMenu((lt, menu) => menu.SetItems(
				new SimpleMenuItem(
					"Project/Pdb Generation Log",
					AssemblyExplorerThemedIcons.Produce.Id, () => symbolServerManager.ShowToolWindow()),
				new SimpleMenuItem("Copy Symbol Server URL", CommonThemedIcons.Copy16x16.Id, () => symbolServerManager.CopyUrlToClipboard()),
				SimpleMenuItem.CreateSeparator(),
				new SimpleMenuItem("Tutorial", CommonThemedIcons.Question.Id, () => symbolServerManager.ShowTutorial()),
				SimpleMenuItem.CreateSeparator(),
				new SimpleMenuItem("Stop Symbol Server", DotPeekThemedIcons.ServerStop.Id, () => symbolServerManager.SetServerState(false)))));

			// The tooltip text is computed on each request, so it always shows the current port
			// and filter setting.
			indicator.TooltipRequested.Advise_Out(lifetime, () =>
			{
				return new RichText(string.Format("Symbol Server ({0})\nSymbol files (.pdb) generation for\n{1}",
					symbolServerManager.SymbolServerAddress,
					GetAssemblyFilterText()));
			});

			statusBar.Indicators.Add(lifetime, indicator);
		}

		/// <summary>
		/// Unlike the manager's first-start message, unknown values fall back to the all-assemblies
		/// text without logging.
		/// </summary>
		private string GetAssemblyFilterText()
		{
			string filterText;
			switch (mySymbolServerManager.AssemblyFilter)
			{
				case SymbolServerAssemblyFilter.AllAssembliesExceptFramework:
					filterText = "all except .NET Framework assemblies";
					break;
				case SymbolServerAssemblyFilter.AllAssembliesExceptGac:
					filterText = "all except GAC assemblies";
					break;
				case SymbolServerAssemblyFilter.AllAssembliesExceptNuGetCache:
					filterText = "all except NuGet packages cache assemblies";
					break;
				case SymbolServerAssemblyFilter.AllAssembliesOpenedInExplorer:
					filterText = "assemblies opened in the Assembly Explorer";
					break;
				default:
					filterText = "all assemblies";
					break;
			}
			return filterText;
		}
	}
}
