using System;
using JetBrains.Annotations;

namespace JetBrains.DotPeek.ProcessExplorer
{
  /// <summary>
  /// A caption row that holds other rows, such as the processes of one CLR version; the tree sorts it before
  /// the plain rows in either direction.
  /// </summary>
  public class ProcessTreeGroupNode : AProcessTreeItem
  {
    private readonly IProcessExplorerData myData;

    public ProcessTreeGroupNode([NotNull] string name, [NotNull] IProcessExplorerData data)
    {
      if (name == null)
        throw new ArgumentNullException("name");
      if (data == null)
        throw new ArgumentNullException("data");
      myData = data;

      NameColumn = name;
    }

    public override IProcessExplorerData Data
    {
      get { return myData; }
    }
  }
}
