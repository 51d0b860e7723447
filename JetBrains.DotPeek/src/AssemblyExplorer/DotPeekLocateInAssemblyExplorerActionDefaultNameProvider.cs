/*
 * Shell component that overrides the locate action's default name so it always returns
 * LocateInConstants.LocateInAssemblyExplorer.
 */
using JetBrains.Application;
using JetBrains.Application.UI.Actions;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [ShellComponent]
  public class DotPeekLocateInAssemblyExplorerActionDefaultNameProvider : LocateInSolutionOrAssemblyExplorerActionDefaultNameProvider
  {
    public override string GetActionName()
    {
      return LocateInConstants.LocateInAssemblyExplorer;
    }
  }
}
