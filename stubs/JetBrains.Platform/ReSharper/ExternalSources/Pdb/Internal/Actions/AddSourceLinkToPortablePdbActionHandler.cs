// Stand-in for the platform's "Add Source Link to Portable PDB" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Pdb.Internal.Actions
{
  [Action("Add Source Link to Portable PDB")]
  public class AddSourceLinkToPortablePdbActionHandler : IAction
  {
  }
}
