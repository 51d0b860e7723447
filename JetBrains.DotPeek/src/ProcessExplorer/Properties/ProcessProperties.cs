/*
 * Turns the related data of a Process Explorer row into objects that a property grid shows. The
 * classes form a chain in which each constructor runs its base constructor first, so a module
 * row's object also fills in the process, runtime, app domain and assembly fields. Each level
 * takes the first record of its own type from the list. The attributes mark every value uneditable
 * and group the values under one heading per level. The machine values are read from Environment
 * each time they are asked for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.Properties
{
  /// <summary>
  /// What the Properties window shows for a row of the Process Explorer, built from the row's related data
  /// (the row's own data first, then the rows above it). Each class adds the fields of one more level; a level
  /// whose record is missing shows "n/a".
  /// </summary>
  public class ProcessProperties
  {
    public ProcessProperties(IList<IProcessExplorerData> data)
    {
      // GetRelatedDataObjects lists the row's own data before that of the rows above it, so this
      // finds the process row's data wherever the row sits under it.
      var process = data.OfType<ProcessInfo>().FirstOrDefault();
      if (process == null)
      {
        // ProcessId is an int, so it stays 0 here rather than showing "n/a".
        ProcessName = ProcessPath = Platform = ClrVersions = "n/a";
        return;
      }
      ProcessName = process.Name;
      ProcessId = process.ProcessId;
      // This is null when the process could not be opened or had no image path.
      ProcessPath = process.FileName;
      // Is64Bit stays false for system processes and for processes that could not be opened, so
      // those rows also show "x86".
      Platform = process.Is64Bit ? "x64" : "x86";
      // Runtimes seen by the event sessions win: two of them are joined as "v4.0.30319,
      // v2.0.50727". Only when no runtime was seen are the expected runtime flags turned into
      // text.
      ClrVersions = process.Runtimes.Count > 0 ? process.Runtimes.AggregateString(", ") : Utils.ProcessExplorerUtil.ExpectedRuntimeToString(process.ExpectedRuntime);
    }

    [ReadOnly(true), Category("Process")]
    public string ProcessName { get; private set; }

    [ReadOnly(true), Category("Process")]
    public int ProcessId { get; private set; }

    [ReadOnly(true), Category("Process")]
    public string ProcessPath { get; private set; }

    [ReadOnly(true), Category("Process")]
    public string Platform { get; private set; }

    [ReadOnly(true), Category("Process")]
    public string ClrVersions { get; private set; }
  }

  public class ClrRuntimeProperties : ProcessProperties
  {
    public ClrRuntimeProperties(IList<IProcessExplorerData> data) : base(data)
    {
      // The runtime records of the process are appended to the end of the list. When a process
      // loads two runtimes, the first record in that list is the one shown.
      var runtime = data.OfType<EtwClrRuntimeRecord>().FirstOrDefault();
      if (runtime == null)
      {
        ClrVersion = BclVersion = RuntimeDllPath = CommandLine = "n/a";
        return;
      }
      // This gives four parts, where the tree's runtime list shows only three, with no QFE number.
      ClrVersion = string.Format("{0}.{1}.{2}.{3}", runtime.VmMajorVersion, runtime.VmMinorVersion, runtime.VmBuildNumber, runtime.VmQfeNumber);
      BclVersion = string.Format("{0}.{1}.{2}.{3}", runtime.BclMajorVersion, runtime.BclMinorVersion, runtime.BclBuildNumber, runtime.BclQfeNumber);
      RuntimeDllPath = runtime.RuntimeDllPath;
      CommandLine = runtime.CommandLine;
    }

    [ReadOnly(true), Category("CLR")]
    public string ClrVersion { get; private set; }

    [ReadOnly(true), Category("CLR")]
    public string BclVersion { get; private set; }

    [ReadOnly(true), Category("CLR")]
    public string RuntimeDllPath { get; private set; }

    [ReadOnly(true), Category("CLR")]
    public string CommandLine { get; private set; }
  }

  public class ClrAppDomainProperties : ClrRuntimeProperties
  {
    public ClrAppDomainProperties(IList<IProcessExplorerData> data) : base(data)
    {
      var domain = data.OfType<EtwClrAppDomainRecord>().FirstOrDefault();
      if (domain == null)
      {
        // AppDomainId and AppDomainIndex keep their default of 0.
        AppDomainName = "n/a";
        return;
      }
      AppDomainName = domain.AppDomainName;
      AppDomainId = domain.AppDomainId;
      AppDomainIndex = domain.AppDomainIndex;
    }

    [ReadOnly(true), Category("Application Domain")]
    public string AppDomainName { get; private set; }

    [ReadOnly(true), Category("Application Domain")]
    public ulong AppDomainId { get; private set; }

    [ReadOnly(true), Category("Application Domain")]
    public uint AppDomainIndex { get; private set; }
  }

  public class ClrAssemblyProperties : ClrAppDomainProperties
  {
    public ClrAssemblyProperties(IList<IProcessExplorerData> data) : base(data)
    {
      var assembly = data.OfType<EtwClrAssemblyRecord>().FirstOrDefault();
      if (assembly == null)
      {
        AssemblyName = AssemblyFlags = "n/a";
        return;
      }
      AssemblyName = assembly.FullyQualifiedAssemblyName;
      // The raw flag value is cast to the ClrEtw enum, and the names of its set flags are joined
      // with commas.
      AssemblyFlags = ClrEtw.Helpers.AssemblyFlagsToStrings((ClrEtw.AssemblyFlag) assembly.AssemblyFlags).AggregateString(", ");
    }

    [ReadOnly(true), Category("Assembly")]
    public string AssemblyName { get; private set; }

    [ReadOnly(true), Category("Assembly")]
    public string AssemblyFlags { get; private set; }
  }

  public class ClrModuleV0Properties : ClrAssemblyProperties
  {
    public ClrModuleV0Properties(IList<IProcessExplorerData> data) : base(data)
    {
      // Unlike the levels above, this level has no "n/a" branch. A module record must be in the
      // data, because First throws otherwise, so this class and the ones below it fit only module
      // rows.
      var module = data.OfType<EtwClrModuleRecord_V0>().First();
      ModuleILPath = module.ModuleILPath;
      ModuleNativePath = module.ModuleNativePath;
      ModuleFlags = ClrEtw.Helpers.ModuleFlagsToStrings((ClrEtw.ModuleFlag) module.ModuleFlags).AggregateString(", ");
    }

    [ReadOnly(true), Category("Module")]
    public string ModuleILPath { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModuleNativePath { get; private set; }

    [ReadOnly(true), Category("Module")]
    public string ModuleFlags { get; private set; }
  }

  public class ClrModuleV1Properties : ClrModuleV0Properties
  {
    public ClrModuleV1Properties(IList<IProcessExplorerData> data) : base(data)
    {
      // As above, a record of this type must be present.
      ClrInstanceId = data.OfType<EtwClrModuleRecord_V1>().First().ClrInstanceId;
    }

    [ReadOnly(true), Category("Module")]
    public ushort ClrInstanceId { get; private set; }
  }

  public class ClrModuleV2Properties : ClrModuleV1Properties
  {
    public ClrModuleV2Properties(IList<IProcessExplorerData> data) : base(data)
    {
      // The PDB signature, age and build path of both the managed and the native symbols are
      // copied from the first record of this type.
      var module = data.OfType<EtwClrModuleRecord_V2>().First();
      ManagedPdbSignature = module.ManagedPdbSignature;
      ManagedPdbAge = module.ManagedPdbAge;
      ManagedPdbBuildPath = module.ManagedPdbBuildPath;
      NativePdbSignature = module.NativePdbSignature;
      NativePdbAge = module.NativePdbAge;
      NativePdbBuildPath = module.NativePdbBuildPath;
    }

    [ReadOnly(true), Category("Symbols")]
    public Guid ManagedPdbSignature { get; private set; }

    [ReadOnly(true), Category("Symbols")]
    public uint ManagedPdbAge { get; private set; }

    [ReadOnly(true), Category("Symbols")]
    public string ManagedPdbBuildPath { get; private set; }

    [ReadOnly(true), Category("Symbols")]
    public Guid NativePdbSignature { get; private set; }

    [ReadOnly(true), Category("Symbols")]
    public uint NativePdbAge { get; private set; }

    [ReadOnly(true), Category("Symbols")]
    public string NativePdbBuildPath { get; private set; }
  }

  /// <summary>
  /// The machine that the System and Idle processes stand for.
  /// </summary>
  public class SystemProperties
  {
    /// <summary>
    /// These getters read Environment anew on every call instead of storing a value.
    /// </summary>
    [ReadOnly(true), Category("System")]
    public string MachineName { get { return Environment.MachineName; } }

    [ReadOnly(true), Category("System")]
    public string OperatingSystem { get { return Environment.OSVersion.VersionString; } }

    [ReadOnly(true), Category("System")]
    public bool Is64BitOperatingSystem { get { return Environment.Is64BitOperatingSystem; } }

    [ReadOnly(true), Category("System")]
    public int ProcessorCount { get { return Environment.ProcessorCount; } }
  }
}
