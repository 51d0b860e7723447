/*
 * Describes one module loaded in a process, built from a toolhelp module entry. The constructor
 * copies the process id and module name, and turns the device-style path into a file path. It then
 * asks mscoree for the file's runtime. Runtime stays null when none is set, which makes IsManaged
 * false.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer.Utils
{
  public class ModuleInfo : IProcessExplorerData
  {
    [UsedImplicitly]
    public int ProcessId { get; private set; }

    [UsedImplicitly]
    public string Name { get; private set; }

    [UsedImplicitly]
    public string Path { get; private set; }

    [UsedImplicitly]
    [CanBeNull]
    public string Runtime { get; private set; }

    [UsedImplicitly]
    public bool IsManaged
    {
      get
      {
        return this.Runtime != null;
      }
    }

    public unsafe ModuleInfo(MODULEENTRY32 entry)
    {
      this.ProcessId = (int) (uint) entry.th32ProcessID;
      this.Name = new string(entry.szModule);
      this.Path = ProcessExplorerUtil.DeviceToFilePath(new string(entry.szExePath));
      string runtime = (string) null;
      // The call runs under Logger.Catch and its return value is discarded; only the out value is
      // kept.
      Logger.Catch<int>(new Func<int>(() => MscoreeDll.Helpers.GetFileRuntime(this.Path, out runtime)));
      this.Runtime = runtime;
    }
  }
}
