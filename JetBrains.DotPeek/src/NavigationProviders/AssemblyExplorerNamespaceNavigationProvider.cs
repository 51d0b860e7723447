using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.NavigationProviders
{
  /// <summary>
  /// Lets navigation to a namespace select its node under each assembly of the tree that holds types of it.
  /// </summary>
  [NavigationProvider]
  public class AssemblyExplorerNamespaceNavigationProvider : INavigationProvider
  {
    private readonly ISymbolCache mySymbolCache;
    private readonly IAssemblyExplorerManager myAssemblyExplorerManager;

    public AssemblyExplorerNamespaceNavigationProvider(ISymbolCache symbolCache, IAssemblyExplorerManager manager)
    {
      mySymbolCache = symbolCache;
      myAssemblyExplorerManager = manager;
    }

    public IEnumerable<Type> GetSupportedTargetTypes()
    {
      return new[] { typeof (INamespace) };
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      var ns = target as INamespace;
      if (ns == null) return basePoints;

      // One point for each assembly whose types the namespace holds, as Go to Symbol sees the assemblies.
      var scope = mySymbolCache.GetSymbolScope(LibrarySymbolScope.FULL, true);
      return ns.GetNestedTypeElements(scope).Select(type => type.Module).OfType<IAssemblyPsiModule>().Distinct()
        .Select(module => new NamespaceNavigationPoint(module.Assembly, ns, myAssemblyExplorerManager)).ToList();
    }

    public double Priority
    {
      get { return 10; }
    }
  }
}
