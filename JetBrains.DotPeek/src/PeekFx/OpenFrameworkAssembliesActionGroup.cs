using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.DotPeek.PeekFx
{
  /// <summary>
  /// The internal menu's submenu for opening the assemblies of a framework; its text is the key of
  /// the resource table, which the program does not hold.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "OpenFrameworkAssembliesActionGroupText")]
  public class OpenFrameworkAssembliesActionGroup : IAction
  {
  }
}
