// Stand-in for the platform's "Open from GAC" item of the "Open From" group; the action manager runs the program's handler of its id.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu
{
  [Action("Open from GAC…")]
  public class OpenFromGacAction : IAction
  {
  }
}
