// Stand-in for the platform's "Quick Documentation" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.PsiFeatures.UIInteractive.Core.QuickDoc
{
  [Action("Quick Documentation")]
  public class ShowQuickDocAction : IAction
  {
  }
}
