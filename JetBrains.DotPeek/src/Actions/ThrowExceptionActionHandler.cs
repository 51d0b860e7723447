/*
 * Handles the test-exception menu item: the item is always enabled, and running it throws an
 * exception that names the running executable and this assembly's version.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.Utils;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  [ActionHandler]
  public class ThrowExceptionActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      FileSystemPath exe = DotPeekProductUtil.GetDotPeekExe();
      var version = DotPeekProductUtil.GetDotPeekVersion();
      // The exception is deliberately left unhandled, so whatever reports action failures receives
      // it.
      throw new System.Exception($"Test Exception from {exe} version {version}");
    }
  }
}
