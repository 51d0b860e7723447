/*
 * Shows a binary .resources manifest resource as generated .resx text. CreateNavigationPoints
 * filters the target, derives a .resx file name and reads the cache; on a miss or an expired item,
 * CreateResx copies the resource into memory and ResxUtil turns it into ResX XML, which is stored
 * in the cache. The cached file opens at offset 0 in the internal editor. Any target it cannot
 * handle gets basePoints back unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using JetBrains.Metadata.Reader.API;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Features.Resources
{
  [NavigationProvider]
  public class ResxNavigationProvider : INavigationProvider
  {
    public const string DecompilerId = "resx";
    public const string PresentableName = "Resources Decompiler";
    private const string ResourcesExtension = ".resources";
    private const string ResxExtension = ".resx";

    private readonly IDecompilationCache myDecompilationCache;
    private readonly ExternalSourcesNavigator myExternalSourcesNavigator;

    public ResxNavigationProvider(IDecompilationCache decompilationCache, ExternalSourcesNavigator externalSourcesNavigator)
    {
      myDecompilationCache = decompilationCache;
      myExternalSourcesNavigator = externalSourcesNavigator;
    }

    public IEnumerable<Type> GetSupportedTargetTypes()
    {
      yield return typeof(ManifestResourceData);
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      var data = target as ManifestResourceData;
      if (data == null)
        return basePoints;

      var name = data.ManifestResourceDisposition.ResourceName;
      if (!name.EndsWith(ResourcesExtension, StringComparison.OrdinalIgnoreCase))
        return basePoints;

      // For example "App.Strings.Resources" becomes "App.Strings.resx": the suffix is trimmed
      // ignoring case, and a lowercase .resx is appended.
      var newName = name.TrimFromEnd(ResourcesExtension, StringComparison.OrdinalIgnoreCase) + ResxExtension;
      foreach (char c in FileSystemDefinition.InvalidFileNameChars)
        newName = newName.Replace(c, '_');

      var assembly = data.Assembly;
      
      // The original resource name serves as the cache moniker, and the sanitized .resx name
      // serves as the file name.
      var cacheItem = myDecompilationCache.GetCacheItem(DecompilerId, assembly, name, newName);
      if (cacheItem == null || cacheItem.Expired)
      {
        var data1 = CreateResx(data.ManifestResourceDisposition);
        // CreateResx returns null on failure, and in that case nothing is stored.
        if (data1 != null)
          cacheItem = myDecompilationCache.PutCacheItem(DecompilerId, assembly, name, newName, new Dictionary<string, string>(), data1);
      }

      if (cacheItem == null)
        return basePoints;

      return new INavigationPoint[] { myExternalSourcesNavigator.CreateNavigationPoint(cacheItem.Location, new TextRange(0), assembly.FullAssemblyName, PresentableName) };
    }

    private string CreateResx(IManifestResourceDisposition manifestResourceDisposition)
    {
      try
      {
        using (var memoryStream = new MemoryStream())
        {
          // The resource stream is copied and disposed before parsing; the copy is then rewound to
          // 0 so the reader starts at the first copied byte.
          using (var resourcesStream = manifestResourceDisposition.CreateResourceReader())
            resourcesStream.CopyTo(memoryStream);
          memoryStream.Position = 0;
          return ResxUtil.PresentResxFromBinaryResources(memoryStream);
        }
      }
      catch (Exception exception)
      {
        // Any failure in reading or converting is logged with the resource name and becomes a null
        // result.
        Logger.LogException("Error while decoding " + manifestResourceDisposition.ResourceName, exception);
      }
      return null;
    }

    public double Priority
    {
      get { return 0; }
    }
  }
}
