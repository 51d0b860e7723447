// Stand-in for the platform's HRESULT helpers.
using System.Runtime.InteropServices;

namespace JetBrains.Util.Interop
{
  public static class HResultsEx
  {
    /// <summary>Throws the exception of a failing HRESULT.</summary>
    public static void AssertSucceeded(int hr)
    {
      if (hr < 0)
        Marshal.ThrowExceptionForHR(hr);
    }
  }
}
