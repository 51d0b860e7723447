/*
 * Inserts the external source information group and then a separator at the start of the tabbed
 * window actions group. The constructor parameters are the inserted items.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.Menu;
using JetBrains.Standalone.TabWell.resources;

namespace JetBrains.DotPeek.Actions
{
  public class InsertIntoTabbedWindowActionsAnchoredActionGroup : IAction, IInsertFirst<TabbedWindowActionsActionGroup>
  {
    public InsertIntoTabbedWindowActionsAnchoredActionGroup(
      ExternalSourceInformationActionGroup externalSourceInformationActionGroup, Separator sep) {}
  }        
}
