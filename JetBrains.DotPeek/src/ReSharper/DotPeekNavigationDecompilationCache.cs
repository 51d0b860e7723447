using JetBrains.Application.Environment.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentManagers.impl;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Transaction;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
	[SolutionComponent]
	public class DotPeekNavigationDecompilationCache : NavigationDecompilationCache
	{
		/// <summary>
		/// The structure object is built here for each instance rather than injected, so the depth
		/// choice is fixed by this constructor.
		/// </summary>
		public DotPeekNavigationDecompilationCache(
			ISolution solution,
			InfoFileContentGenerationService infoFileContentGenerationService,
			AssemblyCollection assemblyCollection,
			DocumentManager documentManager,
			DocumentManagerOperations documentOperations,
			IShellLocks shellLocks,
			ProductSettingsLocation productSettingsLocation,
			EnsureWritableHandler handler)
			: base(solution, infoFileContentGenerationService, assemblyCollection, documentManager, documentOperations, shellLocks, 
				new DecompilationCacheStructure(productSettingsLocation, additionalStructureDepth: false), handler)
		{
		}
	}
}
