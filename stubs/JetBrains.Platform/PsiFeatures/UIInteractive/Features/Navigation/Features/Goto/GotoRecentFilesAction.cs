// Stand-in for the platform's "Recent Files" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Recent Files")]
  public class GotoRecentFilesAction : IAction
  {
  }
}
