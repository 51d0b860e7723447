// Stand-in for the platform's "Open from GAC" item of the "Open From" group (Ctrl+Shift+O), which runs the handler that the program
// binds to the older action of opening assemblies from the GAC.
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu
{
  [Action("Open from GAC…")]
  public class OpenFromGacAction : OlderHandlerAction
  {
    public OpenFromGacAction([NotNull] ActionManager actionManager) : base(actionManager, "OpenFromGac") { }
  }
}
