// Stand-in for the platform's "Bookmarks" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.Menu
{
  [ActionGroup("Bookmarks", ActionGroupInsertStyles.Submenu)]
  public class BookmarksMenu : IAction
  {
  }
}
