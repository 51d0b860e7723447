// Stand-in for the platform's kernel32 interop: the path of a module of the process, the native id of the current thread.
using JetBrains.Annotations;

namespace JetBrains.Interop.WinApi
{
  public static class Kernel32Dll
  {
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    public static extern uint GetCurrentThreadId();

    public static class Helpers
    {
      /// <summary>For the null module, the running program's exe (not the runtime that hosts it).</summary>
      [NotNull]
      public static unsafe string GetModulePath([CanBeNull] void* module)
        => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Kernel32Dll).Assembly).Location;
    }
  }
}
