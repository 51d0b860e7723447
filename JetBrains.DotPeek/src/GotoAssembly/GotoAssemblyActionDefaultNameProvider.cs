/*
 * Supplies "Go to Assembly…" as the action name, overriding the go-to-file action's default name.
 */
using JetBrains.Application;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellComponent]
  public class GotoAssemblyActionDefaultNameProvider : GotoFileActionDefaultNameProvider
  {
    public override string GetActionName()
    {
      return "Go to Assembly…";
    }
  }
}
