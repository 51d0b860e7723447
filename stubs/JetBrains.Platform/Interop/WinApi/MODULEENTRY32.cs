// Stand-in for the platform's Toolhelp32 module entry (MODULEENTRY32W, tlhelp32.h).
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public unsafe struct MODULEENTRY32
  {
    public uint dwSize;
    public uint th32ModuleID;
    public uint th32ProcessID;
    public uint GlblcntUsage;
    public uint ProccntUsage;
    public byte* modBaseAddr;
    public uint modBaseSize;
    public void* hModule;
    public fixed char szModule[256];
    public fixed char szExePath[260];

    public static MODULEENTRY32 NewWithSize() => new MODULEENTRY32 { dwSize = (uint) sizeof(MODULEENTRY32) };
  }
}
