// Stand-in for the platform's "Product Web Page" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Actions
{
  [Action("Product Web Page")]
  public class ProductPageAction : IAction
  {
  }
}
