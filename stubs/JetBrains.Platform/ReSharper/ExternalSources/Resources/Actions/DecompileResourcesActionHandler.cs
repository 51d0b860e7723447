// Stand-in for the platform's "Decompile Resources" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Resources.Actions
{
  [Action("Decompile Resources")]
  public class DecompileResourcesActionHandler : IAction
  {
  }
}
