/*
 * Turns one process record into a tree row. The name includes the window title, the path is
 * replaced by a notice when access is denied, and the flags column is chosen from system status,
 * the detected runtimes or the expected runtime. Rows for unmanaged processes are dimmed.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeProcessNode : AProcessTreeItem
  {
    private readonly ProcessInfo myData;

    public ProcessTreeProcessNode([NotNull] ProcessInfo data)
    {
      if (data == null)
        throw new ArgumentNullException("data");
      myData = data;

      // For example, a name "app" with window title "Main" becomes "app - Main".
      NameColumn = myData.MainWindowTitle != null
        ? string.Format("{0} - {1}", myData.Name, myData.MainWindowTitle)
        : myData.Name;
      PathColumn = myData.IsAccessDenied ? "Administrator rights required" : myData.FileName ?? "";
      // The flags column is chosen by priority. System processes show "System". Otherwise,
      // detected runtimes such as A and B show as "A, B". A managed process with no detected
      // runtime shows its expected runtime, dimmed. Anything else shows an empty cell.
      if (myData.IsSystem)
        FlagsColumn = "System";
      else
      {
        if (myData.Runtimes.Count > 0)
          FlagsColumn = myData.Runtimes.AggregateString(", ");
        else if (myData.IsManaged)
        {
          FlagsColumn = ProcessExplorerUtil.ExpectedRuntimeToString(myData.ExpectedRuntime);
          FlagsColumn.RichText.SetStyle(DimmedTextStyle);
        }
        else FlagsColumn = "";
      }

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
