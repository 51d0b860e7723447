/*
 * Type hierarchy controller that checks types against the solution's full library symbol scope,
 * taken from the symbol cache, in place of the base class's checking cache.
 */
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy
{
  public class DotPeekTypeHierarchyController : TypeHierarchyController
  {
    protected override ISymbolScope GetCheckingCache(ITypeElement element)
    {
      return element.GetSolution().GetComponent<ISymbolCache>().GetSymbolScope(LibrarySymbolScope.FULL, true);
    }
  }
}
