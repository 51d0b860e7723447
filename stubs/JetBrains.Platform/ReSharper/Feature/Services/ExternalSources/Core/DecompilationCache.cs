// Stand-in for the platform's cache of files made from compiled assemblies: a folder of the user's settings, by decompiler, assembly and moniker.
using System.Collections.Generic;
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

    public DecompilationCache([NotNull] ProductSettingsLocation productSettingsLocation)
    {
      myRoot = productSettingsLocation.GetUserSettingsNonRoamingDir().Combine("DecompilerCache");
    }

    private FileSystemPath GetLocation(string decompilerId, IAssembly assembly, string moniker, string name)
      => myRoot.Combine(decompilerId).Combine(assembly.Name + "." + assembly.Mvid.ToString("N")).Combine(moniker).Combine(name);

    public DecompilationCacheItem GetCacheItem(string decompilerId, IAssembly assembly, string moniker, string name)
    {
      var location = GetLocation(decompilerId, assembly, moniker, name);
      return location.ExistsFile ? new DecompilationCacheItem(decompilerId, assembly, location) : null;
    }

    public DecompilationCacheItem PutCacheItem(string decompilerId, IAssembly assembly, string moniker, string name, Dictionary<string, string> properties, string content)
    {
      var location = GetLocation(decompilerId, assembly, moniker, name);
      location.Directory.CreateDirectory();
      location.WriteAllText(content);
      return new DecompilationCacheItem(decompilerId, assembly, location);
    }
  }
}
