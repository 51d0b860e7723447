// Stand-in for the platform's "Select Containing Declaration" action: known by its id to the program's shortcuts.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct
{
  [Action("Select Containing Declaration")]
  public class SelectContainingDeclarationAction : IAction
  {
  }
}
