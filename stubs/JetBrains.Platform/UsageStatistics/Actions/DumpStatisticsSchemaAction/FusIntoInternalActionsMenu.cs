// Stand-in for the platform's "Usage Statistics" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UsageStatistics.Actions.DumpStatisticsSchemaAction
{
  [ActionGroup("Usage Statistics", ActionGroupInsertStyles.Submenu)]
  public class FusIntoInternalActionsMenu : IAction
  {
  }
}
