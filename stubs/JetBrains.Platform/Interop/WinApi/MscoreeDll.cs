// Stand-in for the platform's mscoree interop: the CLR version a file was built for.
using System.Runtime.InteropServices;
using System.Text;

namespace JetBrains.Interop.WinApi
{
  public static class MscoreeDll
  {
    [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
    public static extern int GetFileVersion(string szFilename, StringBuilder szBuffer, int cchBuffer, out int dwLength);

    public static class Helpers
    {
      /// <summary>The runtime version ("v4.0.30319") that the file's CLR header names; null and a failing HRESULT for a native file.</summary>
      public static int GetFileRuntime(string path, out string runtime)
      {
        var buffer = new StringBuilder(64);
        var hr = GetFileVersion(path, buffer, buffer.Capacity, out _);
        runtime = hr >= 0 ? buffer.ToString() : null;
        return hr;
      }
    }
  }
}
