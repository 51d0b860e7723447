/*
 * Supplies a fixed display name for the locate action in place of the one the base provider gives.
 */
using JetBrains.Application;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;

namespace JetBrains.DotPeek.Actions
{
  [ShellComponent]
  public class DotPeekLocateInAssemblyExplorerActionDefaultNameProvider : LocateInSolutionOrAssemblyExplorerActionDefaultNameProvider
  {
    public override string GetActionName()
    {
      return "Locate in Assembly Explorer";
    }
  }
}
