// Stand-in for the platform's registry helpers, over Microsoft.Win32.
using System;
using JetBrains.Annotations;
using JetBrains.Util.Interop;
using Microsoft.Win32;

namespace JetBrains.Util
{
  public static class RegistryEx
  {
    /// <summary>The hive as a 32-bit program sees it.</summary>
    [NotNull]
    public static RegistryKey InWin32([NotNull] RegistryKey hive)
      => RegistryKey.OpenBaseKey((RegistryHive) Enum.Parse(typeof(RegistryHive), hive.Name.Replace("HKEY_", "").Replace("_", ""), true), RegistryView.Registry32);

    /// <summary>The string value of the key; null when the key or value is missing, or on error when the choice is not to throw (its handler gets the exception).</summary>
    [CanBeNull]
    public static string GetStringValue([NotNull] this RegistryKey hive, [NotNull] string keyPath, [NotNull] string valueName, OnError onError)
    {
      try
      {
        using (var key = hive.OpenSubKey(keyPath))
          return key?.GetValue(valueName) as string;
      }
      catch (Exception ex) when (!onError.Rethrow)
      {
        onError.Handler?.Invoke(ex);
        return null;
      }
    }
  }
}
