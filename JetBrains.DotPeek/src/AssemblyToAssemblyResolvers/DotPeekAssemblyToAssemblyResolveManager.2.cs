/*
 * Solution-level resolve manager that passes all its dependencies to
 * AssemblyToAssemblyReferencesResolveManager unchanged and changes only how a candidate assembly
 * name is picked. When the base choice finds no index, the choice is retried, matching simple
 * names ignoring case.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Components;
using JetBrains.Application.Infra;
using JetBrains.Application.Threading;
using JetBrains.Lifetimes;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyToAssemblyResolvers
{
  [SolutionInstanceComponent]
  public class DotPeekAssemblyToAssemblyResolveManager : AssemblyToAssemblyReferencesResolveManager
  {
    public DotPeekAssemblyToAssemblyResolveManager(ILogger logger, Lifetime lifetime,
      IOrderedImmutableEnumerable<IAssemblyToAssemblyReferencesResolver, AssemblyToAssemblyReferencesResolverAttribute>
        resolvers,
      FrameworkAssemblyToAssemblyReferencesResolver frameworkResolver,
      AssemblyInfoDatabase assemblyInfoDataBase, IShellLocks shellLocks,
      AssemblyReferenceResolutionCache assemblyReferenceResolveCache,
      AssemblyExistsService assemblyExistsService)
      : base(
        logger, resolvers, frameworkResolver, assemblyInfoDataBase, shellLocks, assemblyReferenceResolveCache,
        assemblyExistsService)
    {
    }

    protected override int ChooseAssemblyNameIndex(AssemblyNameInfo referenceName,
      IList<AssemblyNameInfo> candidates)
    {
      // If we have chosen already, don't check second time
      var index = base.ChooseAssemblyNameIndex(referenceName, candidates);

      // A non-negative index means the base found a match, which is returned untouched.
      if (index >= 0)
        return index;

      // The comparer looks only at Name, ignoring case, so System.Xml matches system.xml; the
      // chosen index comes back through the out parameter and is returned as is.
      referenceName.ChooseAssemblyName(candidates, out index,
        (name1, name2) => string.Equals(name1.Name, name2.Name, StringComparison.OrdinalIgnoreCase));

      return index;
    }
  }
}
