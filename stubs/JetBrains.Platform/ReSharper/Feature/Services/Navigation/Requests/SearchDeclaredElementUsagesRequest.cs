// Stand-in for the platform's usages search of declared elements. The stand-in's code model reads declarations only,
// not method bodies, so it finds no usages.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Requests
{
  public abstract class SearchDeclaredElementUsagesRequest : SearchRequest
  {
    private readonly ICollection<DeclaredElementInstance> myElements;

    protected SearchDeclaredElementUsagesRequest([NotNull] ICollection<DeclaredElementInstance> elements, [NotNull] ICollection<DeclaredElementInstance> initialTargets,
      SearchPattern searchPattern, [NotNull] ISearchDomain searchDomain)
    {
      myElements = elements;
    }

    public override ISolution Solution => myElements.First().Element.GetSolution();

    [NotNull] protected abstract ISearchResultsConsumer CreateSearchResultsConsumer([NotNull] ICollection<DeclaredElementInstance> searchElements, [CanBeNull] NavigationContext navigationContext);

    public override ICollection<IOccurrence> Search(IProgressIndicator progressIndicator)
      => new List<IOccurrence>();
  }
}
