/*
 * Stores and reads a per-user registry record under Software\Classes\Applications\<executable
 * name>. The record holds the product version, the executable path and an open command. GetRecord
 * rebuilds an ApplicationRecord from it and returns null when the key is missing, the version is
 * unparsable, or the path is not absolute, so callers get either a complete record or null.
 * CreateOrUpdateRecord writes all three parts, and RemoveRecord deletes the whole key.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.DotPeek.Utils;
using JetBrains.Util;
using Microsoft.Win32;

namespace JetBrains.DotPeek.ExplorerIntegration
{
  public class ApplicationRecord
  {
    public Version ApplicationVersion { get; private set; }
    public FileSystemPath ApplicationPath { get; private set; }

    public ApplicationRecord(FileSystemPath applicationPath, Version applicationVersion)
    {
      ApplicationVersion = applicationVersion;
      ApplicationPath = applicationPath;
    }
  }

  [EnvironmentComponent(Sharing.Product)]
  public class RegistryApplicationRecordManager
  {
    private string Key
    {
      get { return @"Software\Classes\Applications\" + DotPeekProductUtil.GetDotPeekExe().Name; }
    }

    private RegistryKey Hive
    {
      get { return Registry.CurrentUser; }
    }

    [CanBeNull]
    public ApplicationRecord GetRecord()
    {
      using (RegistryKey key = Hive.OpenSubKey(Key, false))
      {
        if (key == null)
          return null;

        // Non-string values become null through the as cast and yield no record.
        Version applicationVersion = TryParseVersion(key.GetValue("Version") as string);
        if (applicationVersion == null)
          return null;

        FileSystemPath applicationPath = FileSystemPath.TryParse(key.GetValue("Executable") as string);
        if (applicationPath == null || applicationPath.IsEmpty || !applicationPath.IsAbsolute)
          return null;
        return new ApplicationRecord(applicationPath, applicationVersion);
      }
    }

    [CanBeNull]
    private Version TryParseVersion([CanBeNull] string version)
    {
      // The Version constructor throws on bad text, which is turned into null here: "1.2" parses,
      // while "1" or "abc" gives null.
      if (StringUtil.IsNullOrWhitespace(version))
        return null;
      try
      {
        return new Version(version);
      }
      catch (Exception)
      {
        return null;
      }
    }

    public void CreateOrUpdateRecord()
    {
      using (RegistryKey key = KeyUtils.OpenOrCreate(Hive, Key))
      {
        key.SetValue("Version", DotPeekProductUtil.GetDotPeekVersion().ToString(4), RegistryValueKind.String);
        key.SetValue("Executable", DotPeekProductUtil.GetDotPeekExe().FullPath, RegistryValueKind.String);

        using (RegistryKey shellOpenCommand = KeyUtils.OpenOrCreate(key, @"shell\open\command"))
        {
          KeyUtils.SetDotPeekCommand(shellOpenCommand);
        }
      }
    }

    public void RemoveRecord()
    {
      // Removes the key with its subkeys, including shell\open\command; failures go through the
      // silent catch in DeleteKey.
      KeyUtils.DeleteKey(Hive, Key);
    }
  }
}
