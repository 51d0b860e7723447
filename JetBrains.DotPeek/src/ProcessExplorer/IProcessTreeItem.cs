/*
 * A process tree row: name, path and flags column cells, plus a not-null child list and not-null
 * row data.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public interface IProcessTreeItem
  {
    ProcessTreeCellAutomation NameColumn { get; }
    ProcessTreeCellAutomation PathColumn { get; }
    ProcessTreeCellAutomation FlagsColumn { get; }

    [NotNull]
    IList<IProcessTreeItem> Children { get; }

    [NotNull]
    IProcessExplorerData Data { get; }
  }
}
