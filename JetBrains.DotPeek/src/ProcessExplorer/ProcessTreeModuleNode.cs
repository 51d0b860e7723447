/*
 * Turns one module record into a tree row of name, path and runtime columns. Missing values get
 * fallbacks, and rows for unmanaged modules are dimmed.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeModuleNode : AProcessTreeItem
  {
    private readonly ModuleInfo myData;

    public ProcessTreeModuleNode([NotNull] ModuleInfo data)
    {
      if (data == null)
        throw new ArgumentNullException("data");
      myData = data;

      NameColumn = myData.Name;
      // A null path shows as an empty cell, and a null runtime shows as "Native".
      PathColumn = myData.Path ?? "";
      FlagsColumn = myData.Runtime ?? "Native";
      if (!myData.IsManaged)
      {
        NameColumn.RichText.SetStyle(DimmedTextStyle);
        PathColumn.RichText.SetStyle(DimmedTextStyle);
        FlagsColumn.RichText.SetStyle(DimmedTextStyle);
      }
    }

    public override IProcessExplorerData Data
    {
      get { return myData; }
    }
  }
}
