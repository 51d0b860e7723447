/*
 * Builds a properties-grid object for a module node in the process explorer. It takes the first
 * ModuleInfo in the related data and exposes its name, path and runtime as read-only fields under
 * the Module category.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.UI.SrcView.ProcessExplorer;
using JetBrains.UI.SrcView.ProcessExplorer.Utils;

namespace JetBrains.DotPeek.ProcessExplorer.Properties
{
  public class NativeModuleProperties : ProcessProperties
  {
    public NativeModuleProperties(IList<IProcessExplorerData> data)
      : base(data)
    {
      var moduleInfo = data.OfType<ModuleInfo>().FirstOrDefault();
      if (moduleInfo == null)
      {
        // When there is no ModuleInfo, all three fields read n/a.
        ModulePath = ModuleType = ModuleName = "n/a";
        return;
      }
      ModuleName = moduleInfo.Name;
      ModulePath = moduleInfo.Path;
      // Only managed modules get a type: a Runtime of v4.0 gives "CLR v4.0". For native modules,
      // ModuleType stays null.
      if (moduleInfo.IsManaged) ModuleType = "CLR " + moduleInfo.Runtime;
    }

    [ReadOnly(true), Category("Module")]
    public string ModuleName { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModulePath { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModuleType { get; private set; }
  }
}
