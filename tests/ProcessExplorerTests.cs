using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DotPeek.ProcessExplorer.Actions;
using JetBrains.DotPeek.PropertiesWindow;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class ProcessExplorerTests
  {
    /// <summary>The group lists the Properties action, which also inserts itself last into the group: it shows once.</summary>
    [Fact]
    public void TheContextMenuEndsWithPropertiesOnce()
    {
      List<Type> menu = null;
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        menu = shell.GetComponent<IActionManager>().Defs.GetActionDef<ProcessExplorerContextMenuActionGroup>().Children.Select(c => c.ActionType).ToList();
      });
      Assert.Equal(new[]
      {
        typeof(ProcessExplorerAssemblyAddActionHandler), typeof(ProcessExplorerLocateItemInFileExplorerActionHandler),
        typeof(ProcessExplorerCopyItemFullPathActionHandler), typeof(ShowPropertiesWindowAction)
      }, menu);
    }
  }
}
