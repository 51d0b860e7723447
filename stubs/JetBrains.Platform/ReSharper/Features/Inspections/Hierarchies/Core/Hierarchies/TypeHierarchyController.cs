// Stand-in for the platform's controller of a type hierarchy: a type's bases and inheritors through the code model's finder,
// and the scope that tells the solution's own types from external ones.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Search;
using JetBrains.Util;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public class TypeHierarchyController : IHierarchyController<IDeclaredElementEnvoy>
  {
    /// <summary>The types a type is checked against: those of the solution's own code.</summary>
    [NotNull]
    protected virtual ISymbolScope GetCheckingCache([NotNull] ITypeElement element)
      => element.GetSolution().GetComponent<ISymbolCache>().GetSymbolScope(LibrarySymbolScope.NONE, true);

    public IEnumerable<IDeclaredElementEnvoy> GetSuperElements(IDeclaredElementEnvoy element)
      => element.GetValidDeclaredElement() is ITypeElement type
        ? type.GetPsiServices().Finder.FindBaseElements(type, NullProgressIndicator.Instance).OfType<ITypeElement>().OrderBy(t => t is IInterface).Select(Envoy)
        : new IDeclaredElementEnvoy[0];

    /// <summary>The types of the solution's assemblies that name it among their direct bases.</summary>
    public IEnumerable<IDeclaredElementEnvoy> GetSubElements(IDeclaredElementEnvoy element)
      => element.GetValidDeclaredElement() is ITypeElement type
        ? new SearchInheritorsRequest(new DeclaredElementInstance(type), type.GetSolution().GetComponent<SearchDomainFactory>().CreateLibrariesDomain(type.GetSolution()))
          .Search(NullProgressIndicator.Instance).OfType<DeclaredElementOccurrence>().Select(o => Envoy((ITypeElement) o.GetDeclaredElement()))
        : new IDeclaredElementEnvoy[0];

    public bool IsExternal(IDeclaredElementEnvoy element)
      => element.GetValidDeclaredElement() is ITypeElement type && !GetCheckingCache(type).GetElementsByShortName(type.ShortName).Contains(type);

    private static IDeclaredElementEnvoy Envoy(ITypeElement type) => new DeclaredElementEnvoy<ITypeElement>(type);
  }
}
