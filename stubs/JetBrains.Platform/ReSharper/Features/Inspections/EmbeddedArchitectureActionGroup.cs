// Stand-in for the platform's "Architecture" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections
{
  [ActionGroup("Architecture", ActionGroupInsertStyles.Submenu)]
  public class EmbeddedArchitectureActionGroup : IAction
  {
  }
}
