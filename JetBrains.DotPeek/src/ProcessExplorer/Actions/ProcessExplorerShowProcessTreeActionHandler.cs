/*
 * A checkable action bound to the process explorer's ShowProcessTree flag. GetPropertyValue
 * reports the current value to ProcessExplorerCheckableActionBase, and Execute inverts it.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Show Process Hierarchy", Icon = typeof (ProcessHierarchy), Id = 3410)]
  public class ProcessExplorerShowProcessTreeActionHandler : ProcessExplorerCheckableActionBase
  {
    protected override bool GetPropertyValue(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      return processExplorer.ShowProcessTree;
    }

    protected override void Execute(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      // Each run flips the flag, so two runs restore it.
      processExplorer.ShowProcessTree = !processExplorer.ShowProcessTree;
    }
  }
}
