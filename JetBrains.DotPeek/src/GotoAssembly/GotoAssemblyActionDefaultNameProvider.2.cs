/*
 * Supplies the go-to-file action's display name from a localized resource string, replacing the
 * base provider's name.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.DotPeek.Resources;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellComponent(Instantiation.DemandAnyThreadUnsafe)]
  public class GotoAssemblyActionDefaultNameProvider : GotoFileActionDefaultNameProvider
  {
    public override string GetActionName()
    {
      return Strings.GoToAssembly_Text;
    }
  }
}
