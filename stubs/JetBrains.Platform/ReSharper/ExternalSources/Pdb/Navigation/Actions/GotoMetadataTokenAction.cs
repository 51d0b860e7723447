// Stand-in for the platform's "Go to Metadata Token" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Actions
{
  [Action("Go to Metadata Token")]
  public class GotoMetadataTokenAction : IAction
  {
  }
}
