// Stand-in for the platform's "File Structure" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections.CodeStructure
{
  [Action("File Structure")]
  public class ShowCodeStructureAction : IAction
  {
  }
}
