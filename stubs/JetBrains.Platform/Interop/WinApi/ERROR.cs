// Stand-in for the platform's Win32 error codes (winerror.h).
namespace JetBrains.Interop.WinApi
{
  public enum ERROR
  {
    SUCCESS = 0,
    ALREADY_EXISTS = 183,
    CTX_CLOSE_PENDING = 7068,
  }
}
