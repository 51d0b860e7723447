/*
 * Builds a tree row for a CLR application domain from its ETW record. The flags cell is decoded
 * from individual bits, and the path cell is left empty.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeClrAppDomainNode : AProcessTreeItem
  {
    private readonly EtwClrAppDomainRecord myData;

    public ProcessTreeClrAppDomainNode([NotNull] EtwClrAppDomainRecord data)
    {
      if (data == null)
        throw new ArgumentNullException("data");

      this.myData = data;
      this.NameColumn = (RichText) string.Format("Appdomain: {0}", this.myData.AppDomainName);
      // With no path cell, this row compares as equal to any other row when the grid sorts by
      // path.
      this.PathColumn = null;
      var flags = new List<string>();
      if ((this.myData.AppDomainFlags & 1u) != 0)
        flags.Add("Default");
      if ((this.myData.AppDomainFlags & 2u) != 0)
        flags.Add("Executable");
      // Bit 4 names the domain "Shared" when the top four bits are clear and "Application"
      // otherwise. For example, flags 0x10000005 give "Default, Application".
      if ((this.myData.AppDomainFlags & 4u) != 0)
        flags.Add((this.myData.AppDomainFlags & 0xF0000000u) == 0 ? "Shared" : "Application");
      this.FlagsColumn = flags.AggregateString(", ");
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
