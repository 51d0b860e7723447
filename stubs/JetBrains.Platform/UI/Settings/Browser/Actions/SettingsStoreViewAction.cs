// Stand-in for the platform's "Settings Store" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.Settings.Browser.Actions
{
  [Action("Settings Store")]
  public class SettingsStoreViewAction : IAction
  {
  }
}
