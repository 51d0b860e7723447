/*
 * Keeps a list of assemblies found in the global assembly cache and publishes it through an
 * observable property, with a second property flagging a scan in progress. RequestUpdate runs the
 * scan on a pool thread. GetItemsImmediate runs it on the caller's thread when nothing is loaded
 * yet. The first scan seeds the list from a binary cache file in the non-roaming settings folder,
 * then rescans both cache folders and rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using JetBrains.Application;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DataStructures;
using JetBrains.ProjectModel;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.OpenFromGac
{
  [ShellComponent]
  public class GacScanner
  {
    private readonly PlatformManager myPlatformManager;
    private readonly IShellLocks myShellLocks;
    private readonly FileSystemPath myCacheFilePath;

    /// <summary>
    /// Stays null until the cache is read or a scan completes; GetItemsImmediate and Update test
    /// for null to mean "never loaded".
    /// </summary>
    private readonly IProperty<ImmutableArray<GacItem>> myCurrentContent;
    private readonly IProperty<bool> myIsUpdateActive;

    public GacScanner(Lifetime lifetime, PlatformManager platformManager, ProductSettingsLocation settingsLocation, IShellLocks shellLocks)
    {
      myPlatformManager = platformManager;
      myShellLocks = shellLocks;
      myCacheFilePath = settingsLocation.GetUserSettingsNonRoamingDir(ProductSettingsLocationFlag.ThisProductThisVersion).Combine("GacContent.xml");

      myCurrentContent = new Property<ImmutableArray<GacItem>>(lifetime, "GacContent", null);
      myIsUpdateActive = new Property<bool>(lifetime, "IsUpdateActive");
    }

    public IProperty<ImmutableArray<GacItem>> CurrentContent
    {
      get { return myCurrentContent; }
    }

    public IProperty<bool> IsUpdateActive
    {
      get { return myIsUpdateActive; }
    }

    private void LoadContentFromCache()
    {
      if (myCacheFilePath.ExistsFile is false)
        return;

      // Errors while reading are logged and swallowed, so a corrupt or truncated file leaves the
      // content null and the scan still runs.
      Logger.CatchSilent(() => myCacheFilePath.ReadBinaryStream(reader =>
      {
        // The layout must match WriteContentCache: an Int32 count followed by name, version,
        // public key and location strings for each item.
        var itemCount = reader.ReadInt32();
        var items = new List<GacItem>();
        for (int i = 0; i < itemCount; i++)
        {
          var name = reader.ReadString();
          var version = reader.ReadString();
          var publicKey = reader.ReadString();
          var location = reader.ReadString();
          items.Add(new GacItem(name, version, publicKey, location));
        }

        myCurrentContent.Value = items.ToImmutableArray();
      }));
    }

    private void WriteContentCache(GacItem[] items)
    {
      myCacheFilePath.WriteBinaryStream(writer =>
      {
        writer.Write(items.Length);
        foreach (var item in items)
        {
          writer.Write(item.Name);
          // The version is written as text, so an item whose version fell back to 0.0 is read back
          // as "0.0".
          writer.Write(item.Version.ToString());
          writer.Write(item.PublicKey);
          writer.Write(item.Location);
        }
      });
    }

    public void RequestUpdate()
    {
      // Callers must be on the dispatcher thread; the flag check and set below rely on that to
      // start at most one background scan at a time.
      myShellLocks.Dispatcher.AssertAccess();
      if (myIsUpdateActive.Value)
        return;

      myIsUpdateActive.Value = true;
      ThreadPool.QueueUserWorkItem(_ => Logger.Catch(() =>
      {
        try
        {
          Update();
        }
        finally
        {
          // Cleared in finally so a failed scan still lets the next request start; Logger.Catch
          // logs the failure.
          myIsUpdateActive.Value = false;
        }
      }));
    }

    private void Update()
    {
      // Loading the cache first lets subscribers show the previous list while the slower scan
      // runs.
      if (myCurrentContent.Value == null)
        LoadContentFromCache();

      var newContent = ScanGac();
      myCurrentContent.Value = newContent.ToImmutableArray();
      WriteContentCache(newContent);
    }

    private GacItem[] ScanGac()
    {
      // Takes the 4.0 cache folder first, then the parent directory of GacPath.
      return Collect(myPlatformManager.Gac40Path)
        .Concat(Collect(myPlatformManager.GacPath.Directory))
        .ToArray();
    }

    public IEnumerable<GacItem> GetItemsImmediate()
    {
      // Scans synchronously on the calling thread; if that fails the content stays null and an
      // empty list is returned.
      if (myCurrentContent.Value == null)
        Logger.Catch(Update);

      if (myCurrentContent.Value == null)
        return EmptyList<GacItem>.InstanceList;

      return myCurrentContent.Value;
    }

    private static readonly Regex ourVersionRegex = new Regex(@"^(?<version>\d+\.\d+\.\d+\.\d+)__(?<publickey>[a-fA-F0-9]{16})$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex ourVersion40Regex = new Regex(@"^v(?<platform>\d+\.\d+)_(?<version>\d+\.\d+\.\d+\.\d+)__(?<publickey>[a-fA-F0-9]{16})$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    private bool ParseVersion(string str, out string version, out string publickey)
    {
      var match = ourVersion40Regex.Match(str);
      if (match.Success is false)
        match = ourVersionRegex.Match(str);

      if (match.Success is false)
      {
        version = null;
        publickey = null;
        return false;
      }

      version = match.Groups["version"].Value;
      publickey = match.Groups["publickey"].Value;
      return true;
    }

    private IEnumerable<GacItem> Collect(FileSystemPath gacPath)
    {
      if (gacPath.ExistsDirectory)
      {
        // Lazy: each file is examined only as the caller enumerates.
        foreach (var dllFile in gacPath.GetChildFiles("*.dll", PathSearchFlags.RecurseIntoSubdirectories))
        {
          var dirName = dllFile.Directory.Name;
          var dirParentName = dllFile.Directory.Directory.Name;
          // Accepts only the layout <name>/<version folder>/<name>.dll, comparing names
          // case-insensitively; other DLLs under the cache are skipped.
          if (dirParentName.Equals(dllFile.NameWithoutExtension, StringComparison.OrdinalIgnoreCase) && ParseVersion(dirName, out var dllVersion, out var publickey))
            yield return new GacItem(dirParentName, dllVersion, publickey, dllFile.FullPath);
        }
      }
    }

    public sealed class GacItem
    {
      public string Name { get; set; }
      public Version Version { get; set; }
      public string PublicKey { get; set; }
      public string Location { get; set; }

      public GacItem(string name, string version, string publicKey, string location)
      {
        Name = name;
        PublicKey = publicKey;
        Location = location;

        // Unparsable version text becomes 0.0 instead of failing the whole scan.
        try
        {
          Version = new Version(version);
        }
        catch (Exception)
        {
          Version = new Version(0, 0);
        }
      }

      public override bool Equals(object obj)
      {
        if (ReferenceEquals(null, obj))
          return false;

        if (ReferenceEquals(this, obj))
          return true;

        // Two items are equal when their locations match, whatever their other fields; GetHashCode
        // uses the same field.
        return obj is GacItem && string.Equals(Location, ((GacItem) obj).Location);
      }

      public override int GetHashCode()
      {
        return Location.GetHashCode();
      }
    }
  }
}
