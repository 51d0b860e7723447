/*
 * Opens the file explorer at the path of the single selected process explorer item, using
 * ExternalProcessUtil.LocateInFileExplorer. ProcessExplorerPathActionBase supplies the path and
 * the enabled state.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Open Containing Folder", Id = 3530)]
  public class ProcessExplorerLocateItemInFileExplorerActionHandler : ProcessExplorerPathActionBase
  {
    protected override void PathAction(FileSystemPath path)
    {
      ExternalProcessUtil.LocateInFileExplorer(path);
    }
  }
}
