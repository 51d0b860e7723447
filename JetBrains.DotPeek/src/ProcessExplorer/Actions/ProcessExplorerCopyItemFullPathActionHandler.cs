/*
 * Copies the full path of the single selected process explorer item to the Windows Forms
 * clipboard. ProcessExplorerPathActionBase supplies the path and decides when the action is
 * enabled.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;
using JetBrains.Util;
using System.Windows.Forms;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Copy Full Path", Id = 7827)]
  public class ProcessExplorerCopyItemFullPathActionHandler : ProcessExplorerPathActionBase
  {
    protected override void PathAction(FileSystemPath path)
    {
      Clipboard.SetText(path.FullPath);
    }
  }
}
