/*
 * Two find-results panels whose only change to their bases is an empty focused-node handler, so
 * moving focus in the results tree triggers nothing from these overrides.
 */
using JetBrains.Application.UI.Components;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ReSharper
{
	public class DotPeekLiveFindResultsPanel : FindResultsPanel
	{
		public DotPeekLiveFindResultsPanel(DataFlow.Lifetime lifetime, IOccurrenceBrowserDescriptor descriptor, IUIApplication environment)
			: base(lifetime, descriptor, environment)
		{
		}

		/// <summary>
		/// The base handler is not called, so whatever it does on a focus change is skipped.
		/// </summary>
		protected override void OnFocusedNodeChanged()
		{
			//do nothing
		}
	}

	public class DotPeekLegacyFindResultsPanel : FindResultsPanelLegacy
	{
		public DotPeekLegacyFindResultsPanel(DataFlow.Lifetime lifetime, TreeModelBrowserDescriptorBase descriptor, IUIApplication environment)
			: base(lifetime, descriptor, environment)
		{
		}

		/// <summary>
		/// Same as the live panel: the base focus handler is not invoked.
		/// </summary>
		protected override void OnFocusedNodeChanged()
		{
			// do nothing
		}
	}
}
