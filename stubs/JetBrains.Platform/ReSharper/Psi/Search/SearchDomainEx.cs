// Stand-in for the platform's search domain of an element: the modules of the element's solution.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Search
{
  public static class SearchDomainEx
  {
    [NotNull] public static ISearchDomain GetSearchDomain([NotNull] this IDeclaredElement element) => new SolutionDomain(element.GetPsiServices());

    private class SolutionDomain : ISearchDomain
    {
      private readonly IPsiServices myServices;
      public SolutionDomain(IPsiServices services) { myServices = services; }
      public IEnumerable<IPsiModule> Modules => myServices.Modules.GetModules();
    }
  }
}
