// Stand-in for the platform's "IL Viewer" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.ILViewer.Actions
{
  [Action("IL Viewer")]
  public class ShowIlViewerWindowActionHandler : IAction
  {
  }
}
