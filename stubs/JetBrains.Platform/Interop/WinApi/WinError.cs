// Stand-in for the platform's Win32 error code of a call.
namespace JetBrains.Interop.WinApi
{
  public enum WinError
  {
    ERROR_SUCCESS = 0,
    ERROR_ACCESS_DENIED = 5,
  }
}
