// Stand-in for the platform's "Patch PDB Signature and Age" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Pdb.Internal.Actions
{
  [Action("Patch PDB Signature and Age")]
  public class PatchPdbSignatureAndAgeActionHandler : IAction
  {
  }
}
