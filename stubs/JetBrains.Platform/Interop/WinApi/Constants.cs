// Stand-in for the platform's Win32 constants: the process access rights (winnt.h).
namespace JetBrains.Interop.WinApi
{
  public static class Constants
  {
    public enum PROCESS_ACCESS : uint
    {
      PROCESS_QUERY_INFORMATION = 0x0400,
      PROCESS_QUERY_LIMITED_INFORMATION = 0x1000,
    }
  }
}
