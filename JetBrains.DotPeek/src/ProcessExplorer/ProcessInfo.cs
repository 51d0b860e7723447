using System.Collections.Generic;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer
{
  /// <summary>
  /// One running process, read from its Toolhelp32 entry when the list is taken. The runtimes seen in it
  /// by the CLR event sessions are added later.
  /// </summary>
  public class ProcessInfo : IProcessExplorerData
  {
    public int ProcessId { get; private set; }

    public int ParentProcessId { get; private set; }

    [NotNull]
    public string Name { get; private set; }

    /// <summary>
    /// Null when the process can't be opened or has no image path.
    /// </summary>
    [CanBeNull]
    public string FileName { get; private set; }

    /// <summary>
    /// Null when the process shows no window.
    /// </summary>
    [CanBeNull]
    public string MainWindowTitle { get; private set; }

    public bool IsSystem { get; private set; }

    public bool IsAccessDenied { get; private set; }

    public bool Is64Bit { get; private set; }

    /// <summary>
    /// The runtimes whose shared sections the process holds, as ProcessExplorerUtil.GetExpectedProcessRuntimes gives them.
    /// </summary>
    public int ExpectedRuntime { get; private set; }

    /// <summary>
    /// Versions of the runtimes seen loaded in the process ("v4.0.30319").
    /// </summary>
    [NotNull]
    public IList<string> Runtimes { get; private set; }

    public bool IsManaged
    {
      get { return ExpectedRuntime != 0 || Runtimes.Count > 0; }
    }

    public unsafe ProcessInfo(PROCESSENTRY32 entry)
    {
      ProcessId = (int) entry.th32ProcessID;
      ParentProcessId = (int) entry.th32ParentProcessID;
      Name = new string(entry.szExeFile);
      Runtimes = new List<string>();
      IsSystem = ProcessExplorerUtil.IsSystemProcess(ProcessId);
      if (IsSystem)
        return;

      void* handle = Kernel32Dll.OpenProcess((uint) ProcessExplorerUtil.ProcessQueryLimitedInformation, 0, (uint) ProcessId);
      if (handle == null)
        IsAccessDenied = Marshal.GetLastWin32Error() == (int) WinError.ERROR_ACCESS_DENIED;
      else
      {
        try
        {
          WinError error;
          var fileName = ProcessExplorerUtil.GetProcessFileName(handle, out error);
          FileName = error == WinError.ERROR_SUCCESS && fileName.Length > 0 ? fileName : null;
          Is64Bit = ProcessExplorerUtil.Is64BitProcess(handle);
        }
        finally
        {
          Kernel32Dll.CloseHandle(handle);
        }
      }
      ExpectedRuntime = ProcessExplorerUtil.GetExpectedProcessRuntimes(ProcessId);
      // The process may have ended since the snapshot; then it shows no title.
      var title = Logger.CatchSilent(() => System.Diagnostics.Process.GetProcessById(ProcessId).MainWindowTitle);
      MainWindowTitle = string.IsNullOrEmpty(title) ? null : title;
    }
  }
}
