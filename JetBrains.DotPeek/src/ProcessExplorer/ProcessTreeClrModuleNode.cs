/*
 * Builds a tree row for a module described by a version-1 CLR ETW module record, paired with the
 * record of the assembly that owns it.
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
  public class ProcessTreeClrModuleNode : AProcessTreeItem
  {
    private readonly EtwClrModuleRecord_V1 myData;

    /// <summary>
    /// Both records are required and are checked up front.
    /// </summary>
    public ProcessTreeClrModuleNode([NotNull] EtwClrModuleRecord_V1 data, [NotNull] EtwClrAssemblyRecord assembly)
    {
      if (data == null)
        throw new ArgumentNullException("data");
      if (assembly == null)
        throw new ArgumentNullException("assembly");

      this.myData = data;
      // The row is named after the owning assembly rather than the module file. When the assembly
      // name cannot be parsed, AssemblyNameInfo.Empty is used instead.
      AssemblyNameInfo assemblyInfo = assembly.FullyQualifiedAssemblyName.ParseAssemblyName() ?? AssemblyNameInfo.Empty;
      this.NameColumn = assemblyInfo.Name;
      this.PathColumn = myData.ModuleILPath;
      // The module flags are decoded the same way as for version-0 module rows and joined with ",
      // ".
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
