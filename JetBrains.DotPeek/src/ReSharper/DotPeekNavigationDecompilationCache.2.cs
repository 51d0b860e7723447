using JetBrains.DecompilerBase;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel.Storage;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Transaction;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Cs;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekNavigationDecompilationCache : NavigationDecompilationCache
  {
    /// <summary>
    /// Passes a cache structure built from the product settings location with the flag set to
    /// false; every other dependency is forwarded unchanged.
    /// </summary>
    public DotPeekNavigationDecompilationCache(
      ISolution solution,
      InfoFileContentGenerationService infoFileContentGenerationService,
      AssemblyCollection assemblyCollection,
      DocumentManager documentManager,
      IDocumentStorageHelpers documentOperations,
      IShellLocks shellLocks,
      EnsureWritableHandler handler,
      ProductSettingsLocation productSettingsLocation)
      : base(solution, infoFileContentGenerationService, assemblyCollection, documentManager, documentOperations, shellLocks, handler,
        new DecompilationCacheStructure(productSettingsLocation, false))
    {
    }
  }
}
