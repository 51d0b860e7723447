/*
 * A checkable action bound to the process explorer's ShowAllModules flag. GetPropertyValue reports
 * the current value to ProcessExplorerCheckableActionBase, and Execute inverts it.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Show Native Modules", Icon = typeof (NativeModule), Id = 1131)]
  public class ProcessExplorerShowAllModulesActionHandler : ProcessExplorerCheckableActionBase
  {
    protected override bool GetPropertyValue(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      return processExplorer.ShowAllModules;
    }

    protected override void Execute(global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      // Each run flips the flag, so two runs restore it.
      processExplorer.ShowAllModules = !processExplorer.ShowAllModules;
    }
  }
}
