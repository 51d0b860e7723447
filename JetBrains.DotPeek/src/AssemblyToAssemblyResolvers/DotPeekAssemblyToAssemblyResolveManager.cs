/*
 * Picks which candidate assembly name satisfies a reference. It falls back to a case-insensitive
 * name match when the stricter default choice finds nothing.
 */
using System;
using System.Collections.Generic;
using JetBrains.Metadata.Utils;
using JetBrains.Application.Infra;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyToAssemblyResolvers
{
  [SolutionInstanceComponent]
  public class DotPeekAssemblyToAssemblyResolveManager : AssemblyToAssemblyReferencesResolveManager
  {
    public DotPeekAssemblyToAssemblyResolveManager(ILogger logger, Lifetime lifetime,
      IViewable<IAssemblyToAssemblyReferencesResolver> resolvers,
      FrameworkAssemblyToAssemblyReferencesResolver frameworkResolver, AssemblyInfoDatabase assemblyInfoDataBase,
      IShellLocks shellLocks,
      AssemblyReferenceResolutionCache assemblyReferenceResolveCache)
      : base(logger, lifetime, resolvers, frameworkResolver, assemblyInfoDataBase, shellLocks,
        assemblyReferenceResolveCache)
    {
    }

    protected override int ChooseAssemblyNameIndex(AssemblyNameInfo referenceName,
      IList<AssemblyNameInfo> candidates)
    {
      var assemblyNameIndex = base.ChooseAssemblyNameIndex(referenceName, candidates);
      // A non-negative index from the base choice counts as a match and is used as is.
      if (assemblyNameIndex >= 0)
        return assemblyNameIndex;
      // Otherwise the comparer given here looks only at Name, ignoring case, so a reference to
      // MyLib can match a candidate named mylib. The index this call writes out is what gets
      // returned.
      referenceName.ChooseAssemblyName(candidates, out assemblyNameIndex,
        (name1, name2) => string.Equals(name1.Name, name2.Name, StringComparison.OrdinalIgnoreCase));
      return assemblyNameIndex;
    }
  }
}
