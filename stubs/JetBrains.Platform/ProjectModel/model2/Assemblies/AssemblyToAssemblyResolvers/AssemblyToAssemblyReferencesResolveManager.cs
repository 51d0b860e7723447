// Stand-in for the platform's resolution of assembly references: among the assemblies of the solution, else the files that the resolvers
// offer (in the order of their priority, the framework's last), the candidate whose name the reference chooses.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Infra;
using JetBrains.Application.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.Util;

namespace JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers
{
  public class AssemblyToAssemblyReferencesResolveManager
  {
    private readonly List<IAssemblyToAssemblyReferencesResolver> myResolvers = new List<IAssemblyToAssemblyReferencesResolver>();
    private readonly FrameworkAssemblyToAssemblyReferencesResolver myFrameworkResolver;
    private readonly AssemblyInfoDatabase myAssemblyInfoDatabase;
    private readonly AssemblyReferenceResolutionCache myCache;

    public AssemblyToAssemblyReferencesResolveManager(ILogger logger, Lifetime lifetime, IViewable<IAssemblyToAssemblyReferencesResolver> resolvers,
      FrameworkAssemblyToAssemblyReferencesResolver frameworkResolver, AssemblyInfoDatabase assemblyInfoDatabase, IShellLocks shellLocks,
      AssemblyReferenceResolutionCache assemblyReferenceResolveCache)
    {
      myFrameworkResolver = frameworkResolver;
      myAssemblyInfoDatabase = assemblyInfoDatabase;
      myCache = assemblyReferenceResolveCache;
      resolvers.View(lifetime, resolver => { if (resolver != frameworkResolver) myResolvers.Add(resolver); }, resolver => myResolvers.Remove(resolver));
    }

    /// <summary>The index of the candidate that the reference's name chooses; negative when none.</summary>
    protected virtual int ChooseAssemblyNameIndex(AssemblyNameInfo referenceName, IList<AssemblyNameInfo> candidates)
    {
      int index;
      referenceName.ChooseAssemblyName(candidates, out index);
      return index;
    }

    public int ChooseAssemblyName([NotNull] AssemblyNameInfo referenceName, [NotNull] IList<AssemblyNameInfo> candidates) => ChooseAssemblyNameIndex(referenceName, candidates);

    /// <summary>The file that the reference of the source files resolves to; null when no resolver offers a file that it chooses.</summary>
    [CanBeNull]
    public FileSystemPath ResolveReference([NotNull] ICollection<FileSystemPath> sourceFiles, [NotNull] AssemblyNameInfo referenceName)
    {
      var source = sourceFiles.FirstOrDefault() ?? FileSystemPath.Empty;
      if (myCache.TryGet(source, referenceName, out var cached)) return cached;
      var candidates = myResolvers.OrderBy(Priority).Concat(new IAssemblyToAssemblyReferencesResolver[] { myFrameworkResolver })
        .SelectMany(resolver => resolver.ResolveReference(sourceFiles, referenceName)).Distinct().ToList();
      var index = ChooseAssemblyNameIndex(referenceName, candidates.Select(myAssemblyInfoDatabase.GetAssemblyName).ToList());
      var result = index < 0 ? null : candidates[index];
      myCache.Put(source, referenceName, result);
      return result;
    }

    private static int Priority(IAssemblyToAssemblyReferencesResolver resolver)
      => PartCatalog.GetPartAttribute(resolver.GetType()) is AssemblyToAssemblyReferencesResolverAttribute attribute ? attribute.Priority : int.MaxValue;
  }
}
