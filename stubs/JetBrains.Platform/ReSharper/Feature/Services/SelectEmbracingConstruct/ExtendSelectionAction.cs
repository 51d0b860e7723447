// Stand-in for the platform's "Extend Selection" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct
{
  [Action("Extend Selection")]
  public class ExtendSelectionAction : IAction
  {
  }
}
