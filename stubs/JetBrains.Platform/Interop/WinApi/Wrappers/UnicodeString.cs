// Stand-in for the platform's wrapper of an NT counted string (UNICODE_STRING) in native memory.
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi.Wrappers
{
  public unsafe class UnicodeString : IDisposable
  {
    private readonly IntPtr myBuffer;

    public UnicodeString(string text)
    {
      myBuffer = Marshal.StringToHGlobalUni(text);
      RawPtr = (void*) Marshal.AllocHGlobal(sizeof(UNICODE_STRING));
      *(UNICODE_STRING*) RawPtr = new UNICODE_STRING { Length = (ushort) (2 * text.Length), MaximumLength = (ushort) (2 * text.Length + 2), Buffer = myBuffer };
    }

    /// <summary>The UNICODE_STRING, valid until disposal.</summary>
    public void* RawPtr { get; }

    public void Dispose()
    {
      Marshal.FreeHGlobal((IntPtr) RawPtr);
      Marshal.FreeHGlobal(myBuffer);
    }

    private struct UNICODE_STRING
    {
      public ushort Length;
      public ushort MaximumLength;
      public IntPtr Buffer;
    }
  }
}
