// Stand-in for the platform's byte helpers.
using System;

namespace JetBrains.Util
{
  public static class BroadcastUtil
  {
    /// <summary>The four bytes of the value, lowest first.</summary>
    public static byte[] IntToBytes(int value)
    {
      var bytes = BitConverter.GetBytes(value);
      if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
      return bytes;
    }
  }
}
