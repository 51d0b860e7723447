// Stand-in for the platform's kernel32 interop: the path of a module of the process.
using JetBrains.Annotations;

namespace JetBrains.Interop.WinApi
{
  public static class Kernel32Dll
  {
    public static class Helpers
    {
      /// <summary>For the null module, the running program's exe (not the runtime that hosts it).</summary>
      [NotNull]
      public static unsafe string GetModulePath([CanBeNull] void* module)
        => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Kernel32Dll).Assembly).Location;
    }
  }
}
