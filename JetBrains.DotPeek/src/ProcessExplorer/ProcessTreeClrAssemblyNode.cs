/*
 * Builds a tree row for a loaded assembly from its ETW record. The row shows the parsed short
 * name, the full assembly name as its path, and the decoded assembly flags.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Metadata.Utils;
using JetBrains.UI.RichText;
using JetBrains.Util;
using ClrEtw = JetBrains.DotPeek.ProcessExplorer.ETW.ClrEtw;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeClrAssemblyNode : AProcessTreeItem
  {
    private readonly EtwClrAssemblyRecord myData;

    public ProcessTreeClrAssemblyNode([NotNull] EtwClrAssemblyRecord data)
    {
      if (data == null)
        throw new ArgumentNullException("data");

      this.myData = data;
      // When the full name cannot be parsed, AssemblyNameInfo.Empty supplies the name in place of
      // null.
      var assembly = this.myData.FullyQualifiedAssemblyName.ParseAssemblyName() ?? AssemblyNameInfo.Empty;
      this.NameColumn = assembly.Name;
      this.PathColumn = this.myData.FullyQualifiedAssemblyName;
      this.FlagsColumn = ClrEtw.Helpers.AssemblyFlagsToStrings((ClrEtw.AssemblyFlag)this.myData.AssemblyFlags, ClrEtw.AssemblyFlag.UnknownMask).AggregateString(", ");
    }

    public override IProcessExplorerData Data
    {
      get
      {
        return this.myData;
      }
    } 
  }
}
