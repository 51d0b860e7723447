// Stand-in for the platform's finder of related declared elements.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;

namespace JetBrains.ReSharper.Psi.Search
{
  public interface IFinder
  {
    /// <summary>The direct base class and interfaces of the type, those that are known.</summary>
    [NotNull] IEnumerable<IDeclaredElement> FindBaseElements([NotNull] ITypeElement typeElement, [NotNull] IProgressIndicator progress);

    /// <summary>Hands the consumer each type of the domain that names the type among its direct super types.</summary>
    void FindInheritors([NotNull] ITypeElement typeElement, [NotNull] ISearchDomain domain, [NotNull] IFindResultConsumer consumer, [NotNull] IProgressIndicator progress);

    /// <summary>Hands the consumer each member of the domain whose signature or body uses the element (a type or a member).</summary>
    void FindReferences([NotNull] IDeclaredElement element, [NotNull] ISearchDomain domain, [NotNull] IFindResultConsumer consumer, [NotNull] IProgressIndicator progress);
  }
}
