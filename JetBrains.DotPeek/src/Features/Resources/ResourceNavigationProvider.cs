using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Metadata.Reader.API;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.UI.RichText;
using JetBrains.UI.Standalone.Editors;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  [NavigationProvider]
  public partial class ResourceNavigationProvider : INavigationProvider
  {
    public const string DecompilerId = "resource";
    public const string PresentableName = "Resources";
    
    private readonly IDecompilationCache myDecompilationCache;
    private readonly ExternalSourcesNavigator myExternalSourcesNavigator;

    public ResourceNavigationProvider(IDecompilationCache decompilationCache, ExternalSourcesNavigator externalSourcesNavigator)
    {
      myDecompilationCache = decompilationCache;
      myExternalSourcesNavigator = externalSourcesNavigator;
    }

    public IEnumerable<Type> GetSupportedTargetTypes()
    {
      yield return typeof(ManifestResourceData);
      yield return typeof(NetResourceEntryData);
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      // Points from other providers win: this provider adds its own only when the base list is
      // empty.
      var navigationPoints = basePoints.ToList();
      if (navigationPoints.Any())
        return navigationPoints;

      var data = ResourceNavigationUtil.ReadResource(target);
      if (data == null)
        return navigationPoints;

      var name = data.Name;
      // Each character not allowed in a file name becomes '_', because the name is used as the
      // cache file name.
      foreach (char c in FileSystemDefinition.InvalidFileNameChars)
        name = name.Replace(c, '_');

      var cacheItem = myDecompilationCache.GetCacheItem(DecompilerId, data.Assembly, data.Moniker, name);
      if (cacheItem == null || cacheItem.Expired)
      {
        // The item is created with empty content and then filled from the resource stream below,
        // so a null stream leaves an empty cached file.
        cacheItem = myDecompilationCache.PutCacheItem(DecompilerId, data.Assembly, data.Moniker, name, new Dictionary<string, string>(), "");
        if (cacheItem != null)
        {
          // The lifetime handed to ReaderFactory ends when this lambda returns.
          Lifetimes.Using(lt =>
            {
              using (var file = data.ReaderFactory(lt))
                if (file != null)
                  cacheItem.Location.WriteStreamExclusive(file.CopyTo);
            });
        }
      }

      if (cacheItem == null)
        return Enumerable.Empty<INavigationPoint>();

      // A file passing either check opens at offset 0 in the internal editor, labelled with the
      // assembly's full name.
      bool isSupported = ImageViewerEditorFactory.GetSupportedExtensionsNoDot().Contains(data.Extension) || CanBeTextFile(cacheItem.Location);
      if (isSupported)
        return new INavigationPoint[] { myExternalSourcesNavigator.CreateNavigationPoint(cacheItem.Location, new TextRange(0), data.Assembly.FullAssemblyName, PresentableName) };

      return new WindowsShellNavigationPoint[] { new WindowsShellNavigationPoint(cacheItem.Location) };
    }

    public double Priority { get { return 1000; } }
  }
}
