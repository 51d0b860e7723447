// Stand-in for the platform's windef.h values.
namespace JetBrains.Interop.WinApi
{
  public static unsafe class WinDef
  {
    public static readonly void* INVALID_HANDLE_VALUE = (void*) -1;
  }
}
