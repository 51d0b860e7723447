/*
 * Builds a tree row for a domain-specific module. The name comes from the assembly the module
 * belongs to, while the path and flags come from the module record itself.
 */
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Metadata.Utils;
using JetBrains.UI.RichText;
using JetBrains.Util;
using ClrEtw = JetBrains.DotPeek.ProcessExplorer.ETW.ClrEtw;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeClrDomainModuleNode : AProcessTreeItem
  {
    private readonly EtwClrDomainModuleRecord myData;

    /// <summary>
    /// Neither argument is checked here, so both records must be non-null. The assembly is
    /// dereferenced on the next lines.
    /// </summary>
    public ProcessTreeClrDomainModuleNode(EtwClrDomainModuleRecord data, EtwClrAssemblyRecord assembly)
    {
      this.myData = data;
      // A full name that cannot be parsed falls back to AssemblyNameInfo.Empty.
      var assemblyInfo = assembly.FullyQualifiedAssemblyName.ParseAssemblyName() ?? AssemblyNameInfo.Empty;
      this.NameColumn = assemblyInfo.Name;
      this.PathColumn = this.myData.ModuleILPath;
      this.FlagsColumn = ClrEtw.Helpers.ModuleFlagsToStrings((ClrEtw.ModuleFlag)this.myData.ModuleFlags, ClrEtw.ModuleFlag.Manifest | ClrEtw.ModuleFlag.UnknownMask).AggregateString(", ");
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
