// Stand-in for the platform's "IL Code" action: an item of the program's menus; like the IL Viewer action, it shows the IL of the
// compiled type or member in the context.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.ILViewer.Actions
{
  [Action("IL Code")]
  public class ViewIlCodeActionHandler : ShowIlViewerWindowActionHandler
  {
  }
}
