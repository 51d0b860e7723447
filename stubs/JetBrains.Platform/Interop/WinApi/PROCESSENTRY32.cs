// Stand-in for the platform's Toolhelp32 process entry (PROCESSENTRY32W, tlhelp32.h).
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public unsafe struct PROCESSENTRY32
  {
    public uint dwSize;
    public uint cntUsage;
    public uint th32ProcessID;
    public UIntPtr th32DefaultHeapID;
    public uint th32ModuleID;
    public uint cntThreads;
    public uint th32ParentProcessID;
    public int pcPriClassBase;
    public uint dwFlags;
    public fixed char szExeFile[260];

    public static PROCESSENTRY32 NewWithSize() => new PROCESSENTRY32 { dwSize = (uint) sizeof(PROCESSENTRY32) };
  }
}
