// Stand-in for the platform's "License Information" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.ActionSystem.Actions
{
  [Action("License Information")]
  public class ShowEnterLicenseAction : IAction
  {
  }
}
