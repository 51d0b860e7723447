/*
 * A checkable action bound to the process explorer's ShowAllProcesses flag. GetPropertyValue
 * reports the current value to ProcessExplorerCheckableActionBase, and Execute inverts it.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Show Native Processes", Icon = typeof (NativeProcess), Id = 7282)]
  public class ProcessExplorerShowAllProcessesActionHandler : ProcessExplorerCheckableActionBase
  {
    protected override bool GetPropertyValue(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      return processExplorer.ShowAllProcesses;
    }

    protected override void Execute(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      // Each run flips the flag, so two runs restore it.
      processExplorer.ShowAllProcesses = !processExplorer.ShowAllProcesses;
    }
  }
}
