/*
 * Shell component that overrides the base name provider so the shared locate action is always
 * titled "Locate in Assembly Explorer".
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;

namespace JetBrains.DotPeek.Actions
{
  [ShellComponent]
  public class DotPeekLocateInAssemblyExplorerActionDefaultNameProvider : LocateInSolutionOrAssemblyExplorerActionDefaultNameProvider
  {
    [NotNull]
    public override string GetActionName()
    {
      return "Locate in Assembly Explorer";
    }
  }
}
