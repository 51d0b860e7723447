/*
 * Chooses which property page to show for the item selected in the process tree. It reads that
 * item from the selection context and asks the process explorer for its related data objects. It
 * then wraps the whole list in the property class that matches the first object of a known kind.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.ProcessExplorer.Properties;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.DotPeek.ProcessExplorer.Utils;

namespace JetBrains.DotPeek.ProcessExplorer.Properties
{
  [ShellComponent]
  public class ProcessExplorerPropertiesWindowDataProvider : IPropertiesWindowDataProvider
  {
    readonly JetBrains.DotPeek.ProcessExplorer.ProcessExplorer myProcessExplorer;
    /// <summary>
    /// The only data key that PresentData reads from the selection context.
    /// </summary>
    private static readonly IDataConstant[] ourConstants = new IDataConstant[]
    {
      ProcessExplorerPanel.ProcessTreeCurrentItem,
    };

    public ProcessExplorerPropertiesWindowDataProvider([NotNull] JetBrains.DotPeek.ProcessExplorer.ProcessExplorer processExplorer)
    {
      if (processExplorer == null) throw new ArgumentNullException("processExplorer");
      myProcessExplorer = processExplorer;
    }

    public IDataConstant[] SelectionContextDataConstants
    {
      get { return ourConstants; }
    }

    public object PresentData(IDataContext selectionContext)
    {
      var item = selectionContext.GetData(ProcessExplorerPanel.ProcessTreeCurrentItem);
      if (item == null) return null;

      var data = myProcessExplorer.GetRelatedDataObjects(item);
      foreach (var dataItem in data)
      {
        // Each object is tested against the kinds in this order, and the first object that matches
        // any kind decides the page, so V2 module records win over V1 and V0.
        if (dataItem is EtwClrModuleRecord_V2)
          return new ClrModuleV2Properties(data);
        if (dataItem is EtwClrModuleRecord_V1)
          return new ClrModuleV1Properties(data);
        if (dataItem is EtwClrModuleRecord_V0)
          return new ClrModuleV0Properties(data);
        if (dataItem is EtwClrAssemblyRecord)
          return new ClrAssemblyProperties(data);
        if (dataItem is EtwClrAppDomainRecord)
          return new ClrAppDomainProperties(data);
        if (dataItem is EtwClrRuntimeRecord)
          return new ClrRuntimeProperties(data);
        if (dataItem is ModuleInfo)
          return new NativeModuleProperties(data);
        // A system process gets the explorer's own system properties instead of a page built from
        // the list.
        if (dataItem is ProcessInfo)
          return (dataItem as ProcessInfo).IsSystem ? (object) myProcessExplorer.GetSystemProperties() : new ProcessProperties(data);
      }

      // Null when no related object is of a listed kind, including when the list is empty.
      return null;
    }
  }
}
