/*
 * Defines dotPeek's editor context menu group, which is inserted first into the syntax editor
 * context menu. The constructor parameters list the group's items in order: navigation, locate in
 * Assembly Explorer, find usages, type hierarchy and IL view. The text control clipboard actions
 * come last, with separators between the groups. The body is empty.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.ILViewer.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.Standalone.TextControl.TextControl.Actions;

namespace JetBrains.DotPeek.Actions
{
  public class DotPeekEditorContextMenuActionGroup : IAction, IInsertFirst<SyntaxEditorContextMenuActionGroup>
  {
    public DotPeekEditorContextMenuActionGroup(
      NavigateContextualGroup navigateContextual,
      LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction,
      Separator sep, FindUsagesContextualGroup findUsagesContext,
      Separator sep1, BrowseTypeHierarchyAction browseTypeHierarchyAction,
      ViewIlCodeActionHandler viewIlCodeActionHandler, Separator sep2,
      ContextMenuTextControlActionsActionGroup textControlClipboardActionsActionGroup) {}
  }
}
