// Stand-in for the platform's factory of popup menus.
using JetBrains.Application;

namespace JetBrains.UI.PopupMenu
{
  [ShellComponent]
  public class JetPopupMenus
  {
  }
}
