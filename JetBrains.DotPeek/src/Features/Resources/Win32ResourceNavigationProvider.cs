using System.Collections.Generic;
using JetBrains.DotPeek.ReSharper;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  [NavigationProvider]
  public class Win32ResourceNavigationProvider : INavigationProvider
  {
    private const string DecompilerName = "Win32 Resources Decompiler";
    /// <summary>
    /// With the offset of its data appended, this moniker tells each Win32 resource of an assembly
    /// apart, so each maps to a cache item of its own.
    /// </summary>
    private const string Moniker = "win32resx._resource";
    private const string DecompilerId = "win32resource";
    private const string Extension = "win32resx";

    private readonly IDecompilationCache myDecompilationCache;
    private readonly ExternalSourcesNavigator myExternalSourcesNavigator;

    public Win32ResourceNavigationProvider(IDecompilationCache decompilationCache, ExternalSourcesNavigator externalSourcesNavigator)
    {
      myDecompilationCache = decompilationCache;
      myExternalSourcesNavigator = externalSourcesNavigator;
    }

    public IEnumerable<System.Type> GetSupportedTargetTypes()
    {
      return new[] {typeof(Win32ResourceNavigationData)};
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      var win32ResourceNavigationData = target as Win32ResourceNavigationData;
      if (win32ResourceNavigationData == null)
      {
        return basePoints;
      }

      var owner = win32ResourceNavigationData.Owner;
      // For an entry whose data lies at offset 4096, the moniker is "win32resx._resource.4096".
      var moniker = Moniker + "." + win32ResourceNavigationData.DataEntry.OffsetToData;
      var cacheItem = myDecompilationCache.GetCacheItem(DecompilerId, owner.Assembly, moniker, Extension);
      // A missing or expired item is rebuilt from the PE file before a navigation point is made.
      if (cacheItem == null || cacheItem.Expired)
      {
        var code = CreateWin32Res(win32ResourceNavigationData);
        if (code != null)
        {
          // The entry is created empty, then the resource's bytes are written over its file as they are.
          cacheItem = myDecompilationCache.PutCacheItem(DecompilerId, owner.Assembly, moniker, Extension,
                                                        new Dictionary<string, string>(), "");
          cacheItem?.Location.WriteAllBytes(code);
        }
      }
      // If the cache could not supply or store an item, navigation falls back to the base points.
      if (cacheItem == null)
        return basePoints;

      // This single point replaces the base points.
      return new[] {new WindowsShellNavigationPoint(cacheItem.Location)};
    }

    /// <summary>
    /// Reads the entry's bytes from the PE file on disk.
    /// </summary>
    private byte[] CreateWin32Res(Win32ResourceNavigationData win32ResourceNavigationData)
    {
      var dataEntry = win32ResourceNavigationData.DataEntry;
      // The cast requires the owner to also implement IAssemblyFileData and throws otherwise. The
      // file is opened for this call only and closed once the bytes are read.
      using (var inputStream = ((IAssemblyFileData) win32ResourceNavigationData.Owner).Location.OpenFileForReading())
      {
        var file = new PEFile(new StreamBinaryReader(inputStream));
        var dataEntryReader = dataEntry.GetData(file);
        // Exactly Size bytes are taken from the reader that GetData returns for the entry.
        var code = dataEntryReader.ReadBytes(dataEntry.Size);

        return code;
      }
    }

    public double Priority
    {
      get
      {
        return 10.0;
      }
    }
  }
}
