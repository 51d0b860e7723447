/*
 * Builds the read-only property set for a native module picked in the process view. It takes the
 * first ModuleInfo among the related data objects and adds its fields to the process properties
 * that the base class fills.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.DotPeek.ProcessExplorer.Utils;

namespace JetBrains.DotPeek.ProcessExplorer.Properties
{
  public class NativeModuleProperties : ProcessProperties
  {
    // module
    [ReadOnly(true), Category("Module")]  
    public string ModuleName { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModulePath { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModuleType { get; private set; }
    
    public NativeModuleProperties(IList<IProcessExplorerData> data)
      : base(data)
    {
      var module = data.OfType<ModuleInfo>().FirstOrDefault();
      if (module == null)
        ModulePath = ModuleName = ModuleType = "n/a";
      else
      {
        ModuleName = module.Name;
        ModulePath = module.Path;

        // Only managed modules get a type, "CLR " plus the runtime, so for a native module
        // ModuleType stays null.
        if (module.IsManaged)
          ModuleType = "CLR " + module.Runtime;
      }
    }
  }
}
