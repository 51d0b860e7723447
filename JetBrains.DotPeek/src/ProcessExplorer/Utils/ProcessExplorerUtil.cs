/*
 * Queries Windows for running processes, the modules of one process, a process's image path and
 * bitness, and which CLR versions a process is expected to host. The static constructor picks the
 * query access right by OS version and looks up QueryFullProcessImageNameW at run time.
 * GetProcessFileName uses that function when found and GetModuleFileNameExW otherwise. Both list
 * methods walk a toolhelp snapshot and close it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using JetBrains.Interop.WinApi;
using JetBrains.Interop.WinApi.Wrappers;
using JetBrains.UI.Interop;
using JetBrains.Util.Interop;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer.Utils
{
  public static class ProcessExplorerUtil
  {
    public const int SystemIdleProcessId = 0;
    public const int SystemProcessId = 4;
    public static readonly Constants.PROCESS_ACCESS ProcessQueryLimitedInformation;
    private static readonly Kernel32Dll.QueryFullProcessImageNameDelegate ourQueryFullProcessImageNameFunc;

    static unsafe ProcessExplorerUtil()
    {
      // Windows versions before Vista get PROCESS_QUERY_INFORMATION; later ones get the limited
      // query right.
      ProcessExplorerUtil.ProcessQueryLimitedInformation = OsVersionUtil.GetWindowsVersion() < OsVersionUtil.Windows.Vista ? Constants.PROCESS_ACCESS.PROCESS_QUERY_INFORMATION : Constants.PROCESS_ACCESS.PROCESS_QUERY_LIMITED_INFORMATION;
      ProcessExplorerUtil.ourQueryFullProcessImageNameFunc = Logger.Catch<Kernel32Dll.QueryFullProcessImageNameDelegate>((Func<Kernel32Dll.QueryFullProcessImageNameDelegate>) (() =>
      {
        Kernel32Dll.QueryFullProcessImageNameDelegate imageNameDelegate = (Kernel32Dll.QueryFullProcessImageNameDelegate) null;
        // The export is looked up at run time; when it is missing the delegate stays null.
        void* module = Kernel32Dll.GetModuleHandleW("kernel32");
        void* procAddress = Kernel32Dll.GetProcAddress(module, "QueryFullProcessImageNameW");
        if (procAddress != null)
          imageNameDelegate = (Kernel32Dll.QueryFullProcessImageNameDelegate) Marshal.GetDelegateForFunctionPointer((IntPtr) procAddress, typeof (Kernel32Dll.QueryFullProcessImageNameDelegate));
        return imageNameDelegate;
      }));
    }

    /// <summary>
    /// True only for ids 0 and 4, the values of the two constants above. GetProcessModuleList
    /// returns an empty list for both.
    /// </summary>
    public static bool IsSystemProcess(int processId)
    {
      if (processId != 4)
        return processId == 0;
      return true;
    }

    /// <summary>
    /// Returns false on a native Intel architecture. Elsewhere it returns true when the process is
    /// not running under WOW64, and false when the WOW64 check is unavailable.
    /// </summary>
    public static unsafe bool Is64BitProcess(void* handle)
    {
      if (ProcessorUtil.NativeArchitecture == ProcessorArchitecture.PROCESSOR_ARCHITECTURE_INTEL)
        return false;
      if (Kernel32Dll.Helpers.IsWow64ProcessAvailable())
        return !Kernel32Dll.Helpers.IsWow64Process(handle);
      return false;
    }

    /// <summary>
    /// Returns a bit set: 4 when the v4 named section for the process is found, 2 when the other
    /// one is found, so a process with both gives 6.
    /// </summary>
    public static unsafe int GetExpectedProcessRuntimes(int processId)
    {
      int runtimes = 0;
      Func<string, bool> func = (Func<string, bool>) (sectionName =>
      {
        using (UnicodeString unicodeString = new UnicodeString(sectionName))
        {
          // The status starts negative, so the handle is closed only after a successful open. A
          // failed open still counts as found when the status equals one specific value; any other
          // failure counts as not found.
          int num = -1;
          void* SectionHandle = (void*) null;
          try
          {
            OBJECT_ATTRIBUTES objectAttributes = OBJECT_ATTRIBUTES.NewWithLength();
            objectAttributes.ObjectName = unicodeString.RawPtr;
            objectAttributes.Attributes = 64U;
            num = NtDllDll.NtOpenSection(&SectionHandle, 1U, (void*) &objectAttributes);
          }
          finally
          {
            if (num >= 0)
              NtDllDll.NtClose(SectionHandle);
          }
          if (num < 0)
            return num == -1073741790;
          return true;
        }
      });
      // Example: process 1234 is probed as \BaseNamedObjects\Cor_Private_IPCBlock_v4_1234.
      if (func(string.Format("\\BaseNamedObjects\\Cor_Private_IPCBlock_v4_{0}", (object) processId)))
        runtimes |= 4;
      if (func(string.Format("\\BaseNamedObjects\\Cor_Private_IPCBlock_{0}", (object) processId)))
        runtimes |= 2;
      return runtimes;
    }

    /// <summary>
    /// Example: 6 gives "v4.0, v2.0", 2 gives "v2.0" and 0 gives an empty string.
    /// </summary>
    public static string ExpectedRuntimeToString(int clrs)
    {
      string str = "";
      if ((clrs & 4) != 0)
        str += "v4.0";
      if ((clrs & 2) != 0)
      {
        if (!string.IsNullOrEmpty(str))
          str += ", ";
        str += "v2.0";
      }
      return str;
    }

    /// <summary>
    /// error is reset to 0, then set from the last Win32 error when the chosen call returns 0. The
    /// buffer's text is converted and returned in either case, with a capacity of 1024 characters.
    /// </summary>
    public static unsafe string GetProcessFileName(void* hProcess, out WinError error)
    {
      error = (WinError) 0;
      StringBuilder lpdwFilePathLength = new StringBuilder(1024);
      uint capacity = (uint) lpdwFilePathLength.Capacity;
      if (ProcessExplorerUtil.ourQueryFullProcessImageNameFunc != null)
      {
        int num = ProcessExplorerUtil.ourQueryFullProcessImageNameFunc(hProcess, 0U, lpdwFilePathLength, ref capacity);
        if (num == 0)
          error = (WinError) Marshal.GetLastWin32Error();
      }
      else
      {
        uint moduleFileNameExW = PsApiDll.GetModuleFileNameExW(hProcess, (void*) null, lpdwFilePathLength, capacity);
        if (moduleFileNameExW == 0U)
          error = (WinError) Marshal.GetLastWin32Error();
      }
      return ProcessExplorerUtil.DeviceToFilePath(lpdwFilePathLength.ToString());
    }

    public static unsafe List<ProcessInfo> GetProcessList()
    {
      List<ProcessInfo> processInfoList = new List<ProcessInfo>();
      // A snapshot that cannot be created throws Win32Exception with the last error.
      void* handle = Kernel32Dll.CreateToolhelp32Snapshot(2U, 0U);
      if (handle == WinDef.INVALID_HANDLE_VALUE)
        throw new Win32Exception();
      try
      {
        PROCESSENTRY32 processentry32 = PROCESSENTRY32.NewWithSize();
        if (Kernel32Dll.Process32FirstW(handle, (void*) &processentry32) != 0)
        {
          do
          {
            processInfoList.Add(new ProcessInfo(processentry32));
          }
          while (Kernel32Dll.Process32NextW(handle, (void*) &processentry32) != 0);
        }
        // The walk ends when the next-entry call fails. Last error 18 is taken as the normal end;
        // any other code is thrown, and the finally block still closes the snapshot.
        int errorCode = Marshal.GetLastWin32Error();
        if (errorCode != 18)
          throw new Win32Exception(errorCode);
      }
      finally
      {
        Kernel32Dll.CloseHandle(handle);
      }
      return processInfoList;
    }

    public static unsafe List<ModuleInfo> GetProcessModuleList(int processId)
    {
      List<ModuleInfo> moduleInfoList = new List<ModuleInfo>();
      if (ProcessExplorerUtil.IsSystemProcess(processId))
        return moduleInfoList;
      // If this snapshot cannot be created, three specific HRESULTs yield an empty list and any
      // other is passed to HResultsEx.AssertSucceeded.
      void* handle = Kernel32Dll.CreateToolhelp32Snapshot(24U, (uint) processId);
      if (handle != WinDef.INVALID_HANDLE_VALUE)
      {
        try
        {
          MODULEENTRY32 moduleentry32 = MODULEENTRY32.NewWithSize();
          if (Kernel32Dll.Module32FirstW(handle, (void*) &moduleentry32) != 0)
          {
            do
            {
              moduleInfoList.Add(new ModuleInfo(moduleentry32));
            }
            while (Kernel32Dll.Module32NextW(handle, (void*) &moduleentry32) != 0);
          }
          int num = Marshal.GetLastWin32Error();
          if (num != 18)
            throw new Win32Exception(num);
        }
        finally
        {
          Kernel32Dll.CloseHandle(handle);
        }
      }
      else
      {
        int hrForLastWin32Error = Marshal.GetHRForLastWin32Error();
        if (hrForLastWin32Error != -2147024597 && hrForLastWin32Error != -2147024891 && hrForLastWin32Error != -2147024809)
          HResultsEx.AssertSucceeded(hrForLastWin32Error);
      }
      return moduleInfoList;
    }

    /// <summary>
    /// Strips a leading \??\ prefix, so \??\C:\a.dll becomes C:\a.dll; any other path is returned
    /// unchanged.
    /// </summary>
    public static string DeviceToFilePath(string path)
    {
      if (path.StartsWith("\\??\\"))
        return path.Substring(4);
      return path;
    }
  }
}
