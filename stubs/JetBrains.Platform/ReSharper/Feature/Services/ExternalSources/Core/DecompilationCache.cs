// Stand-in for the platform's cache of files made from compiled assemblies: a folder of the user's settings, by decompiler, assembly and moniker.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JetBrains.Annotations;
using JetBrains.Application.Environment.Components;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  [SolutionComponent]
  public class DecompilationCache : IDecompilationCache
  {
    private readonly FileSystemPath myRoot;
    private readonly Dictionary<FileSystemPath, DecompilationCacheItem> myItems = new Dictionary<FileSystemPath, DecompilationCacheItem>();

    public DecompilationCache([NotNull] ProductSettingsLocation productSettingsLocation)
      : this(new Impl.DecompilationCacheStructure(productSettingsLocation, additionalStructureDepth: false))
    {
    }

    protected DecompilationCache([NotNull] Impl.DecompilationCacheStructure structure)
    {
      myRoot = structure.Root;
    }

    /// <summary>The entry of a file that this cache has handed out; null for other files and for one that is gone.</summary>
    public DecompilationCacheItem GetCacheItem(FileSystemPath file)
    {
      DecompilationCacheItem item;
      lock (myItems)
        myItems.TryGetValue(file, out item);
      return item != null && file.ExistsFile ? item : null;
    }

    private DecompilationCacheItem Remember(DecompilationCacheItem item)
    {
      lock (myItems)
        myItems[item.Location] = item;
      return item;
    }

    private FileSystemPath GetLocation(string decompilerId, IAssembly assembly, string moniker, string name)
      => myRoot.Combine(decompilerId).Combine(assembly.Name + "." + assembly.Mvid.ToString("N")).Combine(moniker).Combine(name);

    public DecompilationCacheItem GetCacheItem(string decompilerId, IAssembly assembly, string moniker, string name)
    {
      var location = GetLocation(decompilerId, assembly, moniker, name);
      return GetCacheItem(location) ?? (location.ExistsFile ? Remember(new DecompilationCacheItem(decompilerId, assembly, location, moniker)) : null);
    }

    public virtual DecompilationCacheItem PutCacheItem(string decompilerId, IAssembly assembly, string moniker, string name, Dictionary<string, string> properties, string content)
    {
      var location = GetLocation(decompilerId, assembly, moniker, name);
      location.Directory.CreateDirectory();
      // A text that names its encoding in an XML declaration (a .resx written through a StringWriter says utf-16) is
      // written in it, so that it reads back as the XML it declares; any other text as UTF-8.
      var declared = Regex.Match(content, "^<\\?xml[^>]*encoding=\"([^\"]+)\"");
      if (declared.Success)
        location.WriteAllText(content, Encoding.GetEncoding(declared.Groups[1].Value));
      else
        location.WriteAllText(content);
      return Remember(new DecompilationCacheItem(decompilerId, assembly, location, moniker, properties));
    }
  }
}
