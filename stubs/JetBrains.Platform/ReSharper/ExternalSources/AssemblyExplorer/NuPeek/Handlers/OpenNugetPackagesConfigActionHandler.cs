// Stand-in for the platform's "Open NuGet packages.config" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.NuPeek.Handlers
{
  [Action("Open NuGet packages.config")]
  public class OpenNugetPackagesConfigActionHandler : IAction
  {
  }
}
