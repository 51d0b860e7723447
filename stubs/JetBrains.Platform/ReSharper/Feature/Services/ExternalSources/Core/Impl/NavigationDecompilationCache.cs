// Stand-in for the platform's cache of the files made for navigation, laid out by the structure it is given; the documents of a file
// written anew take its text.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DocumentManagers;
using JetBrains.DocumentManagers.impl;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.Transaction;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl
{
  public class NavigationDecompilationCache : DecompilationCache, INavigationDecompilationCache
  {
    private readonly DocumentManager myDocumentManager;

    public NavigationDecompilationCache([NotNull] ISolution solution, [NotNull] InfoFileContentGenerationService infoFileContentGenerationService,
      [NotNull] AssemblyCollection assemblyCollection, [NotNull] DocumentManager documentManager, [NotNull] DocumentManagerOperations documentOperations,
      [NotNull] IShellLocks shellLocks, [NotNull] DecompilationCacheStructure structure, [NotNull] EnsureWritableHandler handler)
      : base(structure)
    {
      myDocumentManager = documentManager;
    }

    public override DecompilationCacheItem PutCacheItem(string decompilerId, IAssembly assembly, string moniker, string name, Dictionary<string, string> properties, string content)
    {
      var item = base.PutCacheItem(decompilerId, assembly, moniker, name, properties, content);
      myDocumentManager.FollowFile(item.Location);
      return item;
    }
  }
}
