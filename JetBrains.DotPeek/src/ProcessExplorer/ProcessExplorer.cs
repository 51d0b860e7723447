using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ProcessExplorer.Actions;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer
{
  /// <summary>
  /// The model of the Process Explorer: the running processes as tree rows, their modules from a Toolhelp32
  /// snapshot and, grouped by CLR, the app domains, assemblies and modules that the CLR event sessions report.
  /// The toggles rebuild the rows; Refresh takes a new snapshot and asks the sessions again.
  /// </summary>
  [ShellComponent]
  public class ProcessExplorer
  {
    private readonly Lifetime myLifetime;
    private readonly EtwClrSessionManager myEtwClrSessionManager;
    private readonly IShellLocks myLocks;

    /// <summary>
    /// Rows shown at the top of the tree; the panel's grid follows its changes.
    /// </summary>
    private readonly ListEvents<IProcessTreeItem> myRoots = new ListEvents<IProcessTreeItem>("ProcessExplorer.Roots");
    private readonly Dictionary<IProcessTreeItem, IProcessTreeItem> myParents = new Dictionary<IProcessTreeItem, IProcessTreeItem>();
    private readonly List<IEtwClrRecord> myRecords = new List<IEtwClrRecord>();
    private List<ProcessInfo> myProcesses = new List<ProcessInfo>();
    private bool myShowAllModules;
    private bool myShowAllProcesses;
    private bool myShowClrTree = true;
    private bool myShowProcessTree;

    /// <summary>
    /// Selects a row in the panel; null while no panel is shown.
    /// </summary>
    [CanBeNull]
    private Action<IProcessTreeItem> mySelectItem;

    public ProcessExplorer([NotNull] Lifetime lifetime, [NotNull] EtwClrSessionManager etwClrSessionManager, [NotNull] IShellLocks locks,
      [NotNull] ToolWindowManager toolWindowManager, [NotNull] ProcessExplorerToolWindowDescriptor descriptor, [NotNull] IActionBarManager actionBarManager)
    {
      myLifetime = lifetime;
      myEtwClrSessionManager = etwClrSessionManager;
      myLocks = locks;
      // The window's content is made when it is first shown: the panel over the rows, joined to them while it lasts.
      toolWindowManager.Classes[descriptor].RegisterInstance(lifetime, null, null, (windowLifetime, instance) => CreatePanel(windowLifetime, actionBarManager));
    }

    /// <summary>
    /// The panel over the rows, with the toolbar of the explorer's group above them; it is attached as the view.
    /// </summary>
    [NotNull]
    private EitherControl CreatePanel([NotNull] Lifetime lifetime, [NotNull] IActionBarManager actionBarManager)
    {
      var toolbar = actionBarManager.ActionManager.Defs.GetActionDef<ProcessExplorerActionBarActionGroup>().ActionId;
      var panel = new ProcessExplorerPanel(lifetime, actionBarManager, Roots, element => actionBarManager.CreateActionBarForAvalonControl(lifetime, toolbar, element));
      AttachView(lifetime, panel.SetSelectedItem);
      return panel;
    }

    [NotNull]
    public IEnumerable<IProcessTreeItem> Roots
    {
      get { return myRoots; }
    }

    public bool ShowAllModules
    {
      get { return myShowAllModules; }
      set { myShowAllModules = value; Rebuild(); }
    }

    public bool ShowAllProcesses
    {
      get { return myShowAllProcesses; }
      set { myShowAllProcesses = value; Rebuild(); }
    }

    public bool ShowClrTree
    {
      get { return myShowClrTree; }
      set { myShowClrTree = value; Rebuild(); }
    }

    public bool ShowProcessTree
    {
      get { return myShowProcessTree; }
      set { myShowProcessTree = value; Rebuild(); }
    }

    /// <summary>
    /// Joins the panel that shows the rows: its selection is driven from here while the lifetime lasts, and
    /// the rows are read anew.
    /// </summary>
    public void AttachView([NotNull] Lifetime lifetime, [NotNull] Action<IProcessTreeItem> selectItem)
    {
      lifetime.AddBracket(() => mySelectItem = selectItem, () => mySelectItem = null);
      Refresh();
    }

    public void Refresh()
    {
      myProcesses = ProcessExplorerUtil.GetProcessList();
      lock (myRecords)
        myRecords.Clear();
      Rebuild();
      // The sessions answer on a pool thread; the rows are rebuilt on the main thread.
      Action<ICollection<IEtwClrRecord>> accept = records =>
      {
        lock (myRecords)
          myRecords.AddRange(records);
        myLocks.ExecuteOrQueue(myLifetime, "ProcessExplorer.Rebuild", Rebuild);
      };
      myEtwClrSessionManager.CollectClr4InfoAsync(accept);
      myEtwClrSessionManager.CollectClr2InfoAsync(accept);
    }

    public void SelectProcessInTheTree(int processId)
    {
      var row = Flatten(myRoots).OfType<ProcessTreeProcessNode>().FirstOrDefault(node => node.Data.ProcessId == processId);
      if (row != null && mySelectItem != null)
        mySelectItem(row);
    }

    /// <summary>
    /// The data of the row first, then that of the rows above it, then the runtime records of its process.
    /// </summary>
    [NotNull]
    public IList<IProcessExplorerData> GetRelatedDataObjects([NotNull] IProcessTreeItem item)
    {
      var result = new List<IProcessExplorerData>();
      for (var row = item; row != null; row = myParents.TryGetValue(row, out var parent) ? parent : null)
        result.Add(row.Data);
      lock (myRecords)
        result.AddRange(myRecords.OfType<EtwClrRuntimeRecord>().Where(record => record.ProcessId == item.Data.ProcessId));
      return result;
    }

    /// <summary>
    /// What the Properties window shows for the System and Idle processes: this machine.
    /// </summary>
    [NotNull]
    public object GetSystemProperties()
    {
      return new Properties.SystemProperties();
    }

    /// <summary>
    /// Files of the rows: process images, module files, the IL files of CLR modules.
    /// </summary>
    [NotNull]
    public IList<FileSystemPath> GetFilePaths([CanBeNull] IList<IProcessTreeItem> items)
    {
      return GetPaths(items, false);
    }

    /// <summary>
    /// Files of the rows that are assemblies: managed process images and modules, CLR modules, and the
    /// modules of a CLR assembly row.
    /// </summary>
    [NotNull]
    public IList<FileSystemPath> GetAssemblyPaths([CanBeNull] IList<IProcessTreeItem> items)
    {
      return GetPaths(items, true);
    }

    private static IList<FileSystemPath> GetPaths([CanBeNull] IList<IProcessTreeItem> items, bool assembliesOnly)
    {
      if (items == null)
        return EmptyList<FileSystemPath>.InstanceList;
      return items
        .SelectMany(item => item.Data is EtwClrAssemblyRecord && assembliesOnly ? item.Children : new[] {item})
        .Select(item => GetPath(item.Data, assembliesOnly))
        .Where(path => !string.IsNullOrEmpty(path))
        .Select(FileSystemPath.TryParse)
        .Where(path => !path.IsEmpty)
        .Distinct()
        .ToList();
    }

    [CanBeNull]
    private static string GetPath(IProcessExplorerData data, bool assembliesOnly)
    {
      var process = data as ProcessInfo;
      if (process != null)
        return assembliesOnly && !process.IsManaged ? null : process.FileName;
      var module = data as ModuleInfo;
      if (module != null)
        return assembliesOnly && !module.IsManaged ? null : module.Path;
      var clrModule = data as EtwClrModuleRecord_V0;
      if (clrModule != null)
        return clrModule.ModuleILPath;
      var domainModule = data as EtwClrDomainModuleRecord;
      return domainModule != null ? domainModule.ModuleILPath : null;
    }

    private void Rebuild()
    {
      List<IEtwClrRecord> records;
      lock (myRecords)
        records = myRecords.ToList();
      myParents.Clear();

      var rows = new Dictionary<int, ProcessTreeProcessNode>();
      foreach (var process in myProcesses)
      {
        process.Runtimes.Clear();
        foreach (var runtime in records.OfType<EtwClrRuntimeRecord>().Where(record => record.ProcessId == process.ProcessId))
          process.Runtimes.Add(string.Format("v{0}.{1}.{2}", runtime.VmMajorVersion, runtime.VmMinorVersion, runtime.VmBuildNumber));
        if (!myShowAllProcesses && !process.IsManaged)
          continue;
        var row = new ProcessTreeProcessNode(process);
        var processRecords = records.Where(record => record.ProcessId == process.ProcessId).ToList();
        if (myShowClrTree && processRecords.Count > 0)
          AddClrRows(row, processRecords);
        else
          AddModuleRows(row, process.ProcessId);
        rows[process.ProcessId] = row;
      }

      myRoots.Clear();
      foreach (var process in myProcesses)
      {
        ProcessTreeProcessNode row, parentRow;
        if (!rows.TryGetValue(process.ProcessId, out row))
          continue;
        if (myShowProcessTree && process.ParentProcessId != process.ProcessId && rows.TryGetValue(process.ParentProcessId, out parentRow))
          AddChild(parentRow, row);
        else
          myRoots.Add(row);
      }
    }

    private void AddModuleRows(IProcessTreeItem processRow, int processId)
    {
      var modules = Logger.Catch(() => ProcessExplorerUtil.GetProcessModuleList(processId)) ?? new List<ModuleInfo>();
      foreach (var module in modules.Where(module => myShowAllModules || module.IsManaged))
        AddChild(processRow, new ProcessTreeModuleNode(module));
    }

    /// <summary>
    /// App domains hold their assemblies, assemblies their modules; the modules of a CLR 2 session have no
    /// assembly records and stand in a group of their own.
    /// </summary>
    private void AddClrRows(IProcessTreeItem processRow, IList<IEtwClrRecord> records)
    {
      var assemblies = records.OfType<EtwClrAssemblyRecord>().ToList();
      foreach (var domain in records.OfType<EtwClrAppDomainRecord>())
      {
        var domainRow = AddChild(processRow, new ProcessTreeClrAppDomainNode(domain));
        foreach (var assembly in assemblies.Where(assembly => assembly.AppDomainId == domain.AppDomainId))
        {
          var assemblyRow = AddChild(domainRow, new ProcessTreeClrAssemblyNode(assembly));
          foreach (var module in records.OfType<EtwClrModuleRecord_V1>().Where(module => module.AssemblyId == assembly.AssemblyId))
            AddChild(assemblyRow, new ProcessTreeClrModuleNode(module, assembly));
          foreach (var module in records.OfType<EtwClrDomainModuleRecord>().Where(module => module.AssemblyId == assembly.AssemblyId))
            AddChild(assemblyRow, new ProcessTreeClrDomainModuleNode(module, assembly));
        }
      }

      var clr2Modules = records.OfType<EtwClrModuleRecord_V0>().Where(module => !(module is EtwClrModuleRecord_V1)).ToList();
      if (clr2Modules.Count == 0)
        return;
      var group = AddChild(processRow, new ProcessTreeGroupNode("CLR v2.0", processRow.Data));
      foreach (var module in clr2Modules)
        AddChild(group, new ProcessTreeClr2ModuleNode(module));
    }

    private IProcessTreeItem AddChild(IProcessTreeItem parent, IProcessTreeItem child)
    {
      parent.Children.Add(child);
      myParents[child] = parent;
      return child;
    }

    private static IEnumerable<IProcessTreeItem> Flatten(IEnumerable<IProcessTreeItem> rows)
    {
      return rows.SelectMany(row => new[] {row}.Concat(Flatten(row.Children)));
    }
  }
}
