/*
 * Base class for rows of the process tree grid. Subclasses fill the Name, Path and Flags cells in
 * their constructors and expose their source record through Data. The grid expands a row by
 * reading its Children list.
 */
using System.Collections.Generic;
using JetBrains.UI.RichText;
using System.Drawing;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public abstract class AProcessTreeItem : IProcessTreeItem
  {
    protected AProcessTreeItem()
    {
      // Each instance gets its own empty child list; the grid treats a row as expandable only
      // while this list holds items.
      this.Children = new ListEvents<IProcessTreeItem>("AProcessTreeItem.Children");
    }
    /// <summary>
    /// Regular-weight black at alpha 0xB2 (178 of 255, about 70% opacity), shared by every row
    /// type.
    /// </summary>
    protected static TextStyle DimmedTextStyle = 
      new TextStyle(FontStyle.Regular, Color.FromArgb(0xB2, 0, 0, 0));
    
    public abstract IProcessExplorerData Data { get; 
}
    
    public ProcessTreeCellAutomation NameColumn { get; protected set; }
    public ProcessTreeCellAutomation PathColumn { get; protected set; }
    public ProcessTreeCellAutomation FlagsColumn { get; protected set; }
    public IList<IProcessTreeItem> Children { get; private set; }
  }
}
