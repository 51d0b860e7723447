// Stand-in for the platform's special window handles of SetWindowPos.
namespace JetBrains.Interop.WinApi
{
  public static unsafe class HwndSpecial
  {
    public static readonly void* HWND_TOP = (void*) 0;
  }
}
