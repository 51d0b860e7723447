// Stand-in for the platform's "External Source Information" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Menu
{
  [ActionGroup("External Source Information", ActionGroupInsertStyles.Submenu)]
  public class ExternalSourceInformationActionGroup : IAction
  {
  }
}
