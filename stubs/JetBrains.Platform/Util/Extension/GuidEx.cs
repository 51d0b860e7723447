// Stand-in for the platform's helpers on GUIDs.
using System;

namespace JetBrains.Util.Extension
{
  public static class GuidEx
  {
    /// <summary>The GUID in its usual form, upper-cased.</summary>
    public static string ToUpperString(this Guid guid) => guid.ToString().ToUpperInvariant();
  }
}
