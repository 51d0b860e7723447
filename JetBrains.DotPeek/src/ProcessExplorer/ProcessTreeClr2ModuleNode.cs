/*
 * Builds a tree row for a module described by a version-0 CLR ETW module record. Because this
 * record carries no assembly, the row's name comes from the module's file path.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.UI.RichText;
using JetBrains.Util;
using ClrEtw = JetBrains.DotPeek.ProcessExplorer.ETW.ClrEtw;

namespace JetBrains.DotPeek.ProcessExplorer
{
  public class ProcessTreeClr2ModuleNode : AProcessTreeItem
  {
    private readonly EtwClrModuleRecord_V0 myData;

    public ProcessTreeClr2ModuleNode([NotNull] EtwClrModuleRecord_V0 data)
    {
      if (data == null)
        throw new ArgumentNullException("data");

      this.myData = data;

      // The name is the file name without its extension, so a path ending in "Foo.dll" shows
      // "Foo". The path column shows the full IL path.
      var moduleFile = FileSystemPath.TryParse(data.ModuleILPath);
      this.NameColumn = moduleFile.NameWithoutExtension;
      this.PathColumn = this.myData.ModuleILPath;
      // The module flags are turned into names and joined with ", " into a single cell.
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
