/*
 * Gives the properties window an object that describes the item selected in the process explorer
 * tree. The window reads SelectionContextDataConstants to learn which data key to use, then calls
 * PresentData. PresentData gathers the objects related to the selected item and wraps them in the
 * properties class that matches the first recognised record type.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.UI.SrcView.ProcessExplorer;
using JetBrains.UI.SrcView.ProcessExplorer.ETW;
using JetBrains.UI.SrcView.ProcessExplorer.Utils;

namespace JetBrains.DotPeek.ProcessExplorer.Properties
{
  [ShellComponent]
  public class ProcessExplorerPropertiesWindowDataProvider : IPropertiesWindowDataProvider
  {
    private readonly JetBrains.UI.SrcView.ProcessExplorer.ProcessExplorer myProcessExplorer;

    public ProcessExplorerPropertiesWindowDataProvider([NotNull] JetBrains.UI.SrcView.ProcessExplorer.ProcessExplorer processExplorer)
    {
      if (processExplorer == null) throw new ArgumentNullException("processExplorer");
      
      myProcessExplorer = processExplorer;
    }

    /// <summary>
    /// Holds the single key, the current process tree item, that is handed back to the window.
    /// </summary>
    private static readonly IDataConstant[] ourConstants = {ProcessExplorerPanel.ProcessTreeCurrentItem};

    public IDataConstant[] SelectionContextDataConstants
    {
      get { return ourConstants; }
    }

    public object PresentData(IDataContext selectionContext)
    {
      var value = selectionContext.GetData(ProcessExplorerPanel.ProcessTreeCurrentItem);
      // Nothing selected yields null.
      if (value == null)
        return null;

      var relatedData = myProcessExplorer.GetRelatedDataObjects(value);

      // Each element is tested against the types below in turn, so the first element that matches
      // any of them decides the result. A list with a ModuleInfo ahead of a ProcessInfo yields
      // NativeModuleProperties.
      foreach (var v in relatedData)
      {
        if (v is EtwClrModuleRecord_V2)
          return new ClrModuleV2Properties(relatedData);
        if (v is EtwClrModuleRecord_V1)
          return new ClrModuleV1Properties(relatedData);
        if (v is EtwClrModuleRecord_V0)
          return new ClrModuleV0Properties(relatedData);
        if (v is EtwClrAssemblyRecord)
          return new ClrAssemblyProperties(relatedData);
        if (v is EtwClrAppDomainRecord)
          return new ClrAppDomainProperties(relatedData);
        if (v is EtwClrRuntimeRecord)
          return new ClrRuntimeProperties(relatedData);
        if (v is ModuleInfo)
          return new NativeModuleProperties(relatedData);
        if (v is ProcessInfo)
          return ((ProcessInfo) v).IsSystem ? myProcessExplorer.GetSystemProperties() : new ProcessProperties(relatedData);
      }

      // Returns null when no related object has a recognised type, which includes an empty list.
      return null;
    }
  }
}
