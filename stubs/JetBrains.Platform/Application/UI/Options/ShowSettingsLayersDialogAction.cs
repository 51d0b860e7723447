// Stand-in for the platform's "Settings Layers" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Options
{
  [Action("Settings Layers")]
  public class ShowSettingsLayersDialogAction : IAction
  {
  }
}
