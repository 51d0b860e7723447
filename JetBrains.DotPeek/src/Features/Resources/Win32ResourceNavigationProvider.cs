using System.Collections.Generic;
using System.Text;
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
    /// Every Win32 resource of an assembly shares this moniker and extension, so they all map to
    /// one cache item per assembly.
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
        // Targets of other types keep the points already found by other providers.
        return basePoints;
      }

      var owner = win32ResourceNavigationData.Owner;
      var cacheItem = myDecompilationCache.GetCacheItem(DecompilerId, owner.Assembly, Moniker, Extension);
      // The resource is read again only when there is no cache item or it has expired.
      if (cacheItem == null || cacheItem.Expired)
      {
        var code = CreateWin32Res(win32ResourceNavigationData);
        if (code != null)
        {
          cacheItem = myDecompilationCache.PutCacheItem(DecompilerId, owner.Assembly, Moniker, Extension,
                                                        new Dictionary<string, string>(), code);
        }
      }
      // If nothing was cached and reading produced nothing, the earlier points are kept.
      if (cacheItem == null)
        return basePoints;

      return new[] {new WindowsShellNavigationPoint(cacheItem.Location)};
    }

    /// <summary>
    /// Reads the entry's bytes from the PE file on disk and decodes them as UTF-8 text before
    /// caching.
    /// </summary>
    private string CreateWin32Res(Win32ResourceNavigationData win32ResourceNavigationData)
    {
      var dataEntry = win32ResourceNavigationData.DataEntry;
      using (var inputStream = ((IAssemblyFileData) win32ResourceNavigationData.Owner).Location.OpenFileForReading())
      {
        var file = new PEFile(new StreamBinaryReader(inputStream));
        var dataEntryReader = dataEntry.GetData(file);
        var code = dataEntryReader.ReadBytes(dataEntry.Size);

        return Encoding.UTF8.GetString(code);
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
