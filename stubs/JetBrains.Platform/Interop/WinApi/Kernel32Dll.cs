// Stand-in for the platform's kernel32 interop: the path of a module of the process, the native id of the current thread, and the Toolhelp32, process and export calls that callers make.
using System.Runtime.InteropServices;
using System.Text;
using JetBrains.Annotations;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class Kernel32Dll
  {
    [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode, SetLastError = true)]
    public delegate int QueryFullProcessImageNameDelegate(void* hProcess, uint dwFlags, StringBuilder lpExeName, ref uint lpdwSize);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    public static extern void* GetModuleHandleW(string lpModuleName);

    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
    public static extern void* GetProcAddress(void* hModule, string lpProcName);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern void* OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int CloseHandle(void* hObject);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern void* CreateToolhelp32Snapshot(uint dwFlags, uint th32ProcessID);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int Process32FirstW(void* hSnapshot, void* lppe);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int Process32NextW(void* hSnapshot, void* lppe);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int Module32FirstW(void* hSnapshot, void* lpme);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int Module32NextW(void* hSnapshot, void* lpme);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int IsWow64Process(void* hProcess, out int wow64Process);

    [DllImport("kernel32.dll")]
    public static extern uint GetCurrentThreadId();

    public static class Helpers
    {
      /// <summary>For the null module, the running program's exe (not the runtime that hosts it).</summary>
      [NotNull]
      public static unsafe string GetModulePath([CanBeNull] void* module)
        => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Kernel32Dll).Assembly).Location;

      /// <summary>Whether kernel32 exports IsWow64Process (it does from XP SP2 on).</summary>
      public static bool IsWow64ProcessAvailable() => GetProcAddress(GetModuleHandleW("kernel32"), "IsWow64Process") != null;

      /// <summary>Whether the process runs under WOW64; false when the call fails.</summary>
      public static bool IsWow64Process(void* handle) => Kernel32Dll.IsWow64Process(handle, out var wow64) != 0 && wow64 != 0;
    }
  }
}
