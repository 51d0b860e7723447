/*
 * Small registry helpers for the integration installers: they probe, open-or-create and delete
 * keys, and write the product's open command.
 */
using System.Security;
using JetBrains.Annotations;
using JetBrains.DotPeek.Utils;
using JetBrains.Util.Logging;
using Microsoft.Win32;

namespace JetBrains.DotPeek.ExplorerIntegration
{
  public static class KeyUtils
  {
    public static bool Exists(RegistryKey hive, string path)
    {
      try
      {
        using (var key = hive.OpenSubKey(path))
        {
          // The key is disposed right away, since only its presence matters; a SecurityException
          // counts as absent.
          return key != null;
        }
      }
      catch (SecurityException)
      {
        return false;
      }
    }

    [NotNull]
    public static RegistryKey OpenOrCreate(RegistryKey hive, string path)
    {
      var key = hive.CreateSubKey(path);
      // CreateSubKey can return null; throwing here lets callers rely on the [NotNull] result.
      if (key == null)
        throw new System.ApplicationException(string.Format("Can't create sub key {0} in {1}", path, hive));
      return key;
    }

    public static void DeleteKey(RegistryKey hive, string path)
    {
      Logger.CatchSilent(() => hive.DeleteSubKeyTree(path));
    }

    public static void SetDotPeekCommand(RegistryKey commandKey)
    {
      // Writes the default value as the quoted executable path followed by a quoted %1, so that
      // paths with spaces stay whole and the shell substitutes the file's path.
      commandKey.SetValue("", string.Format(@"""{0}"" ""%1""", DotPeekProductUtil.GetDotPeekExe().FullPath), RegistryValueKind.String);
    }
  }
}
