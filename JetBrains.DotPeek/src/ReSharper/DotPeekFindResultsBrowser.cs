/*
 * Swaps the find-results panels for variants that ignore focus changes. The legacy factory always
 * returns the custom legacy panel. The live factory returns the custom live panel only for a
 * LiveTreeModelBrowserDescriptor and returns null for anything else.
 */
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.Settings;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.DotPeek.ReSharper
{
	[SolutionComponent]
	public class DotPeekFindResultsBrowser : FindResultsBrowser
	{
		/// <summary>
		/// Adds no state of its own; every dependency goes unchanged to FindResultsBrowser.
		/// </summary>
		public DotPeekFindResultsBrowser(Lifetime lifetime,
		                                 ToolWindowManager toolWindowManager,
		                                 IActionManager actionManager,
		                                 IPsiFiles psiFiles,
		                                 FindResultsToolWindowDescriptor toolWindowDescriptor,
		                                 IColorThemeManager themeManager,
		                                 ISolution solution,
		                                 IUIApplication environment,
		                                 ISettingsStore store)
			: base(lifetime, toolWindowManager, actionManager, psiFiles, toolWindowDescriptor, themeManager, solution,
			       environment, store)
		{
		}

		/// <summary>
		/// Every legacy descriptor gets the focus-ignoring panel, with no type check, unlike the
		/// live factory below.
		/// </summary>
		protected override FindResultsPanelLegacy CreateFindResultsLegacyPanel(Lifetime lt,
		                                                                       TreeModelBrowserDescriptorBase descriptorToUse)
		{
			return new DotPeekLegacyFindResultsPanel(lt, descriptorToUse, myEnvironment);
		}

		protected override FindResultsPanel TryCreateLiveFindResultsPanel(Lifetime lt,
		                                                                  IOccurrenceBrowserDescriptor descriptorToUse)
		{
			// The type test is the only gate; other descriptor kinds yield null from this factory
			// instead of a panel.
			if (descriptorToUse is LiveTreeModelBrowserDescriptor)
				return new DotPeekLiveFindResultsPanel(lt, descriptorToUse, myEnvironment);

			return null;
		}
	}
}
