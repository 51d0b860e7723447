// Stand-in for the platform's "SyntaxEditorContextMenu" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.Menu
{
  [ActionGroup("SyntaxEditorContextMenu", ActionGroupInsertStyles.Submenu)]
  public class SyntaxEditorContextMenuActionGroup : IAction
  {
  }
}
