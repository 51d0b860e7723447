// Stand-in for the platform's "Shrink Selection" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct
{
  [Action("Shrink Selection")]
  public class ShrinkSelectionAction : IAction
  {
  }
}
