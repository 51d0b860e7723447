/*
 * A checkable action bound to the process explorer's ShowClrTree flag. GetPropertyValue reports
 * the current value to ProcessExplorerCheckableActionBase, and Execute inverts it.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Group by CLR", Icon = typeof (Clr), Id = 2312)]
  public class ProcessExplorerShowClrTreeActionHandler : ProcessExplorerCheckableActionBase
  {
    protected override bool GetPropertyValue(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      return processExplorer.ShowClrTree;
    }

    protected override void Execute(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      // Each run flips the flag, so two runs restore it.
      processExplorer.ShowClrTree = !processExplorer.ShowClrTree;
    }
  }
}
