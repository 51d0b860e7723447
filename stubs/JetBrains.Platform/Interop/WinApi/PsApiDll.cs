// Stand-in for the platform's psapi interop: the file of a module of another process.
using System.Runtime.InteropServices;
using System.Text;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class PsApiDll
  {
    [DllImport("psapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern uint GetModuleFileNameExW(void* hProcess, void* hModule, StringBuilder lpFilename, uint nSize);
  }
}
