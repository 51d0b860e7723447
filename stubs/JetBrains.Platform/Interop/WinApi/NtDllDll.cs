// Stand-in for the platform's ntdll interop: opening and closing a named section.
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class NtDllDll
  {
    [DllImport("ntdll.dll")]
    public static extern int NtOpenSection(void** SectionHandle, uint DesiredAccess, void* ObjectAttributes);

    [DllImport("ntdll.dll")]
    public static extern int NtClose(void* Handle);
  }
}
