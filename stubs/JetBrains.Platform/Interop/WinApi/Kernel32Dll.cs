// Stand-in for the platform's Kernel32 helpers: the file of a module, the running program's for none.
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Interop.WinApi
{
  public static class Kernel32Dll
  {
    public static class Helpers
    {
      [NotNull]
      public static unsafe string GetModulePath([CanBeNull] void* hModule) => (Assembly.GetEntryAssembly() ?? typeof(Helpers).Assembly).Location;
    }
  }
}
