using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ILViewer.Actions;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.Standalone.TextControl.TextControl.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup("SyntaxEditorContextMenu", ActionGroupInsertStyles.AddSeparatorsAroundGroup)]
  public class SyntaxEditorContextMenuActionGroup : IAction
  {
		public SyntaxEditorContextMenuActionGroup(
			NavigateContextualGroup navigateContextual, 
			LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction,
			Separator sep, 
			FindUsagesContextualGroup findUsagesContext,
			Separator sep1,
			BrowseTypeHierarchyAction browseTypeHierarchyAction, 
			ViewIlCodeActionHandler viewIlCodeActionHandler,
			Separator sep2, 
			ContextMenuTextControlActionsActionGroup contextMenuTextControlActionsActionGroup)
    {
    }
  }
}
