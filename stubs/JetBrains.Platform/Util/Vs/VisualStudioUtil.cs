// Stand-in for the platform's Visual Studio helpers: the installed versions and their settings, read from the registry.
using System;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Util.Interop;
using Microsoft.Win32;

namespace JetBrains.Util.Vs
{
  public static class VisualStudioUtil
  {
    /// <summary>The highest version with a key under SOFTWARE\Microsoft\VisualStudio of the 32-bit machine hive; null when there is none.</summary>
    [CanBeNull]
    public static Version HighestInstalledVersion
    {
      get
      {
        try
        {
          using (var key = RegistryEx.InWin32(Registry.LocalMachine).OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio"))
            return key?.GetSubKeyNames().Select(name => Version.TryParse(name, out var version) ? version : null).Where(v => v != null).Max();
        }
        catch (Exception)
        {
          return null;
        }
      }
    }

    [NotNull]
    public static string GetRegistryRootKey([NotNull] Version version) => @"Software\Microsoft\VisualStudio\" + version.Major + "." + version.Minor;

    /// <summary>The settings file that the version saves its settings to; null when it names none.</summary>
    [CanBeNull]
    public static string TryGetSettingsFilePath([NotNull] Version version)
      => RegistryEx.InWin32(Registry.CurrentUser).GetStringValue(GetRegistryRootKey(version) + @"\Profile", "AutoSaveFile", OnError.Ignore);

    /// <summary>Puts the version's documents folder in place of %vsspv_visualstudio_dir%.</summary>
    [NotNull]
    public static string ExpandVsVariables([NotNull] string path, [NotNull] Version version)
    {
      var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
      var folder = Path.Combine(documents, "Visual Studio " + (2012 + (version.Major == 11 ? 0 : version.Major == 12 ? 1 : version.Major - 11)));
      return path.Replace("%vsspv_visualstudio_dir%", folder);
    }
  }
}
